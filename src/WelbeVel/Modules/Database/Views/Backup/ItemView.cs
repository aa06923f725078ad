namespace WelbeVel.Modules.Database.Views.Backup
{
	/// <summary>
	/// The store view that ItemMediator drives; the buy dialog's answer arrives through
	/// SetItemBought.
	/// </summary>
	public class ItemView : ItemStoreView
	{
		internal void SetItemBought(bool isBought)
		{
			ReportBack(isBought);
		}
	}
}
