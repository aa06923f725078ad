using System;

namespace WelbeVel.Modules.IAP.Services
{
	/// <summary>
	/// Reports finished purchases.
	/// </summary>
	public interface IIAPEventListener
	{
		event Action<PurchaseCompleteEvent> OnPurchaseComplete;
	}
}
