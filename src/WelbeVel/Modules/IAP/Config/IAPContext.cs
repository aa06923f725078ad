/*
 * Wires the in-app purchase module. mapBindings first creates the purchase event listener and
 * registers it with the billing plug-in, then binds that same instance as the singleton
 * IIAPEventListener, so every mediator injected with it hears purchases the plug-in reports. The
 * show and hide store signals are cross-context singletons, reachable from other modules'
 * contexts, and StartSignal runs StartIAPCommand only once.
 */
using UnityEngine;

using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.IAP.Services;
using WelbeVel.Modules.IAP.Controllers;
using WelbeVel.Modules.IAP.Views;

namespace WelbeVel.Modules.IAP.Config
{
	public class IAPContext : SignalContext
	{   
		private IAPEventListener _eventListener;

		public IAPContext (MonoBehaviour view) : base(view)
		{

		}

		public IAPContext(MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags) : base(view, flags)
		{

		}

		protected override void mapBindings()
		{
			// Has to run before the binding below: ToValue takes _eventListener as it is at that
			// moment, so binding first would register null.
			Instantiation();

			injectionBinder.Bind<IIAPEventListener>().ToValue(_eventListener).ToSingleton();

			injectionBinder.Bind<ShowIAPStoreSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<HideIAPStoreSignal>().ToSingleton().CrossContext();
			// Once() removes the binding after its first run, so later StartSignal dispatches
			// don't run the command again.
			commandBinder.Bind<StartSignal>().To<StartIAPCommand>().Once();

			mediationBinder.Bind<IAPStoreView>().To<IAPStoreMediator>();
			mediationBinder.Bind<ShowHideStoreView>().To<ShowHideStoreMediator>();
			mediationBinder.Bind<BaseItemPurchasedView>().To<BaseItemPurchasedMediator>();
			mediationBinder.Bind<CurrencyHandlerView>().To<CurrencyHandlerMediator>();
		}

		/// <summary>
		/// The billing plug-in reports each completed purchase to the event listener.
		/// </summary>
		private void Instantiation()
		{
			_eventListener = new IAPEventListener();
			// Each callback's four strings become an IAPItem, whose setters throw if any of them
			// is null.
			InAppBilling.SetPurchaseListener((id, name, description, price) => _eventListener.PurchaseCompleted(new IAPItem(id, name, description, price)));
		}
	}
}
