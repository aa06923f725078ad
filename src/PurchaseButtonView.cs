/*
 * Shows a lock and disables the button while the linked item is locked, and reverses both once it
 * is unlocked.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class PurchaseButtonView : View
{
    public Button _button;
    public GameObject _lock;
    public UnlockItem _item;
    
    public void CheckUnlock()
    {
        if (!_item.IsUnlocked())
        {
            _lock.SetActive(true);
            _button.interactable = false;

        }
        else
        {
            _lock.SetActive(false);
            _button.interactable = true;
            // Raised on every check that finds the item unlocked, so each minigame signal raises
            // it again.
            if (_item.ItemUnlocked != null)
                _item.ItemUnlocked();
        }
    }
}
