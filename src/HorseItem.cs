using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Database.Views;

public class HorseItem : BuyItemBase
{
	public int _horseID;
	public ItemStoreView _itemStore;

	public override void Unlock()
	{
		Horse horse = new Horse();
		horse.SetID(_horseID);

		Persistance.AddHorse(horse);

		_itemStore.AddHorse(horse);

		Persistance.SaveGame();
	}
}
