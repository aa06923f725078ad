using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Services
{
	/// <summary>
	/// A finished purchase of one product.
	/// </summary>
	public class PurchaseCompleteEvent
	{
		public PurchaseCompleteEvent(IIAPItem iapItem)
		{
			IAPItem = iapItem;
		}

		public IIAPItem IAPItem { get; private set; }
	}
}
