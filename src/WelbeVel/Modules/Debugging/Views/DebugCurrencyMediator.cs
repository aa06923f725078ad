/*
 * Connects the DebugCurrencyView on the same object to the injected currency: PreRegister finds
 * the view, and OnRegister passes the currency in before starting the view.
 */
using UnityEngine;

using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views
{
	public class DebugCurrencyMediator : strange.extensions.mediation.impl.Mediator
	{
		private DebugCurrencyView _view;

		[Inject]
		public ICurrency _currency {get;set;}

		public override void PreRegister()
		{
			SetView(GetComponent<DebugCurrencyView>());
		}

		public override void OnRegister()
		{
			// Has to come before Init, which reads the currency's minimum and maximum.
			_view.SetCurrency(_currency);
			_view.Init();
		}

		private void SetView(DebugCurrencyView view)
		{
			_view = view;
		}
	}
}
