/*
 * An unlockable minigame stored by ID in purchase data; buying it also signals other purchase
 * buttons to recheck.
 */
using WelbeVel.HorseBraiding.SaveLoad;

public class MinigameItem : UnlockItem
{
	public MiniGamePurchaseView _purchaseView;
	public int _minigameID;

	/// <summary>
	/// Raises ItemUnlocked at start when the minigame is already owned, so listeners can show it as
	/// unlocked.
	/// </summary>
	private void Start()
	{
		if(IsUnlocked())
			if(ItemUnlocked != null)
				ItemUnlocked();
	}

	#region Overrides 

	public override bool IsUnlocked() {
		if(Persistance.IsManeGameOwned(_minigameID))
			return true;

		return false;
	}

	public override void ItemUnlock() {
		if(!Persistance.IsManeGameOwned(_minigameID))
			Persistance.AddManeGame(_minigameID);

		Persistance.SavePurchase();

		// Dispatches the signal after saving, so the rechecks read the new ownership.
		_purchaseView.UnlockMinigame();

		if(ItemUnlocked != null)
			ItemUnlocked();
	}

	#endregion
}
