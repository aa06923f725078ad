/*
 * Two parameterless signals that IAPContext binds as cross-context singletons.
 */
namespace WelbeVel.Modules.IAP.Config
{
	public class ShowIAPStoreSignal : strange.extensions.signal.impl.Signal
	{

	}

	public class HideIAPStoreSignal : strange.extensions.signal.impl.Signal
	{
		
	}
}
