/*
 * An abstract show, hide and state contract used by TabManager and ToggleTabs.
 */
using UnityEngine;

public abstract class Tab : MonoBehaviour
{
    public abstract bool ActiveState();
    public abstract void Show();
    public abstract void Hide();
}
