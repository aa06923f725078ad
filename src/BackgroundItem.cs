/*
 * An unlockable background whose ownership is the presence of its background ID in saved purchase
 * data.
 */
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class BackgroundItem : UnlockItem 
{
	[SerializeField] private int _backgroundID;

	#region Overrides 

	public override bool IsUnlocked() {
		if(Persistance.IsBackgroundOwned(_backgroundID))
			return true;

		return false;
	}

	public override void ItemUnlock() {
		// The ID is added only once, but purchases are saved and ItemUnlocked is raised on every
		// call.
		if(!Persistance.IsBackgroundOwned(_backgroundID))
			Persistance.AddBackground(_backgroundID);

		Persistance.SavePurchase();

		if(ItemUnlocked != null)
			ItemUnlocked();
	}

	#endregion
}
