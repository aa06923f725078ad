/*
 * Adds nothing to BaseView, so its Init and CleanUp do nothing.
 */
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.IAP.Views
{
	public class IAPStoreView : BaseView
	{
	}
}
