/*
 * On registration, finds its CurrencyHandlerView, gives it the globally configured currency packs
 * and adds to the injected currency each amount the view reports through OnAddCurrency.
 */
using System.Collections.Generic;
using UnityEngine;

using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Modules.IAP.Views
{
	public class CurrencyHandlerMediator : BaseItemPurchasedMediator
	{
		[Inject]
		public ICurrency _currency {get;set;}

		CurrencyHandlerView _view;

		protected override void Register()
		{
			_view = GetComponent<CurrencyHandlerView>();
			base.Register();
			CurrencyPack[] CurrencyPacks = Common.Global.CurrencyPacks;
			_view.SetCurrenyPacks(CurrencyPacks);
			_view.OnAddCurrency += AddCurrency;
		}

		protected override void Remove()
		{
			base.Remove();
			// _view is only assigned in Register, so it can still be null here.
			if(_view != null)
			{
				_view.OnAddCurrency -= AddCurrency;
			}
		}

		private void AddCurrency(int amount)
		{
			_currency.AddAmount(amount);
		}
	}
}
