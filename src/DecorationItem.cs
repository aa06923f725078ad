/*
 * An unlockable decoration whose ownership is the presence of its decoration ID in saved purchase
 * data.
 */
using UnityEngine;
using WelbeVel.HorseBraiding.SaveLoad;

public class DecorationItem : UnlockItem
{
	[SerializeField]private int _decorationID;

	#region Overrides 

	public override bool IsUnlocked()
	{
		if(Persistance.IsDecorationOwned(_decorationID))
			return true;
		
		return false;
	}

	public override void ItemUnlock()
	{
		// The ID is stored only once; saving and the ItemUnlocked callback happen on every call.
		if(!Persistance.IsDecorationOwned(_decorationID))
			Persistance.AddDecoration(_decorationID);

		Persistance.SavePurchase();

		if(ItemUnlocked != null)
			ItemUnlocked();
	}

	#endregion
}
