using UnityEngine;
using WelbeVel.HorseBraiding.Drag;

public class PurchaseDrag : BasePurchase {
    /// VAR
    public BaseDrag _disableTarget;
	// Use this for initialization
	void OnEnable () {
        /// listener for when item is unlocked.
        _item.ItemUnlocked += Unlock;
	}

    void OnDisable () {
        _item.ItemUnlocked -= Unlock;
    }

    public void Unlock() {
        UnlockState(true);
        _lock.SetActive(false);
    }

    /// <summary>
    /// Enables or disables the drag component, so locked items cannot be dragged.
    /// </summary>
    public override void UnlockState (bool state) {
        _disableTarget.enabled = state;
    }
}
