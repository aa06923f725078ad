/*
 * Base view whose OnPurchased receives purchased item IDs; its body is empty, so derived views
 * supply the reaction.
 */
using UnityEngine;

using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	public class BaseItemPurchasedView : BaseView
	{
		internal virtual void OnPurchased(string purchaseID)
		{
			
		}
	}
}
