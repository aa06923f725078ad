/*
 * Credits a finished purchase by matching its ID against the packs set through SetCurrenyPacks,
 * then acting on each matching pack.
 */
using System;

using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Modules.IAP.Views
{
	/// <summary>
	/// Turns a purchased coin pack into OnAddCurrency with the pack's amount.
	/// </summary>
	public class CurrencyHandlerView : BaseItemPurchasedView
	{
		public event Action<int> OnAddCurrency;

		private CurrencyPack[] _packs;

		internal void SetCurrenyPacks(CurrencyPack[] packs)
		{
			_packs = packs;
		}

		internal override void OnPurchased(string purchaseID)
		{
			foreach (CurrencyPack pack in _packs)
			{
				if (pack.PackID == purchaseID && OnAddCurrency != null)
				{
					OnAddCurrency(pack.Amount);
				}
				// A remove-ad pack that matches has already raised OnAddCurrency above, with its
				// own amount.
				if (pack.PackID == purchaseID && pack.IsRemoveAd)
				{
					WelbeVelSystem.IsAdRemovalBought = true;
				}
			}
		}
	}
}
