namespace WelbeVel.Modules.Database.Views.Backup
{
	/// <summary>
	/// The older name of the store view, kept for ItemMediator: the same store, where the buy
	/// dialog's answer arrives through SetItemBought.
	/// </summary>
	public class ItemView : ItemStoreView
	{
		internal void SetItemBought(bool isBought)
		{
			ReportBack(isBought);
		}
	}
}
