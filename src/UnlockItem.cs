/*
 * Abstract base that makes subclasses implement unlocking and report unlock state.
 */
using System;
using UnityEngine;

public abstract class UnlockItem : MonoBehaviour
{
    public abstract void ItemUnlock();
    public abstract bool IsUnlocked();
    public Action ItemUnlocked;
}
