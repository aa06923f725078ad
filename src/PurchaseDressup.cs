/*
 * A purchase button that becomes interactable and drops its lock when its item reports an unlock.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseDressup : BasePurchase 
{
	public Button _button;

	private void OnEnable()
	{
		// Subscribed only while enabled, so unlocks raised while this object is disabled are not
		// applied by this handler.
		_item.ItemUnlocked += Unlock;
	}

	private void OnDisable()
	{
		_item.ItemUnlocked -= Unlock;
	}

	public void Unlock()
	{
		UnlockState(true);
		_lock.SetActive(false);
	}

	#region Abstracts 
	
	public override void UnlockState(bool state) {
		_button.interactable = state;
	}

	#endregion
}
