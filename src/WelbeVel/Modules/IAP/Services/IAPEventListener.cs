using System;
using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Services
{
	/// <summary>
	/// The billing side calls PurchaseCompleted when a purchase finishes; it raises
	/// OnPurchaseComplete for the purchase handlers.
	/// </summary>
	public class IAPEventListener : IIAPEventListener
	{
		public event Action<PurchaseCompleteEvent> OnPurchaseComplete;

		public void PurchaseCompleted(IIAPItem item)
		{
			if (OnPurchaseComplete != null)
			{
				OnPurchaseComplete(new PurchaseCompleteEvent(item));
			}
		}
	}
}
