/*
 * A store entry for one horse ID that hides itself once a horse with that ID is owned.
 */
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Database.Views;

public class HorseItem : BuyItemBase
{
	public int _horseID;
	public ItemStoreView _itemStore;

	/// <summary>
	/// A horse already owned is not offered again.
	/// </summary>
	void OnEnable()
	{
		if(Persistance.HorseList.Exists(horse => horse.GetID() == _horseID))
		{
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Writes the new horse to the game save file, not the purchase file, and adds it to the store
	/// view before hiding the entry.
	/// </summary>
	public override void Unlock()
	{
		Horse horse = new Horse();
		horse.SetID(_horseID);

		Persistance.AddHorse(horse);

		_itemStore.AddHorse(horse);

		Persistance.SaveGame();

		gameObject.SetActive(false);
	}
}
