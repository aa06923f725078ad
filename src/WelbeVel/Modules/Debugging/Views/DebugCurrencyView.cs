/*
 * Inspector panel for testing the currency. AddCurrency and SubtractCurrency change the balance by
 * the serialized amount, and each call refreshes the shown balance and its percentage between the
 * minimum and maximum. SetCurrency must be called before Init, which copies the limits that every
 * later refresh uses.
 */
using UnityEngine;

using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Debugging.Views
{
	public class DebugCurrencyView : strange.extensions.mediation.impl.View
	{
		private ICurrency _currency;
		private Progress _progress;

		[Header("Amount to add or subtract")]
		[SerializeField]
		int _amount;
		[Header("Current Amount")]
		[SerializeField]
		int _currentAmount;
		[SerializeField]
		[Header("Percentage")]
		float _percentage;
		[SerializeField]
		[Header("Min Amount")]
		int _minAmount;
		[SerializeField]
		[Header("Max Amount")]
		int _maxAmount;

		public void Init()
		{
			// The limits are copied once here, so later changes to the currency's limits don't
			// appear until Init runs again.
			_minAmount = _currency.MinAmount;
			_maxAmount = _currency.MaxAmount;
			SetInformation();
		}

		public void AddCurrency()
		{	
			_currency.AddAmount(_amount);
			SetInformation();
		}

		public void SubtractCurrency()
		{	
			_currency.SubtractAmount(_amount);
			SetInformation();
		}

		public void SetCurrency(ICurrency currency)
		{
			_currency = currency;
		}

		public void SetInformation()
		{
			_currentAmount = _currency.Amount;

			// A new Progress is built from the cached limits and the fresh balance on each
			// refresh.
			_progress = new Progress(_minAmount, _maxAmount, _currentAmount);
			_percentage = _progress.Percentage;
		}

	}
}
