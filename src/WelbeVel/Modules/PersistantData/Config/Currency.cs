using UnityEngine;

namespace WelbeVel.Modules.PersistantData.Config
{
	/// <summary>
	/// A currency kept within MinAmount..MaxAmount and saved in PlayerPrefs under "CURRENCY_" + Name,
	/// so it is kept between runs. A new player starts at MinAmount.
	/// </summary>
	public class Currency : ICurrency
	{
		public const string KeyPrefix = "CURRENCY_";

		private readonly string _name;
		private readonly int _minAmount;
		private readonly int _maxAmount;
		private int _amount;

		public Currency(string name, int minAmount, int maxAmount)
		{
			_name = name;
			_minAmount = minAmount;
			_maxAmount = maxAmount;
			_amount = Clamp(PlayerPrefs.GetInt(KeyPrefix + name, minAmount));
		}

		public int Amount { get { return _amount; } }

		public int MinAmount { get { return _minAmount; } }

		public int MaxAmount { get { return _maxAmount; } }

		public string Name { get { return _name; } }

		public void AddAmount(int amount)
		{
			SetAmount(_amount + amount);
		}

		public void SubtractAmount(int amount)
		{
			SetAmount(_amount - amount);
		}

		private void SetAmount(int amount)
		{
			_amount = Clamp(amount);
			PlayerPrefs.SetInt(KeyPrefix + _name, _amount);
			PlayerPrefs.Save();
		}

		private int Clamp(int amount)
		{
			return amount < _minAmount ? _minAmount : amount > _maxAmount ? _maxAmount : amount;
		}
	}
}
