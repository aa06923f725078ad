using System;

namespace WelbeVel.Modules.Database.Config
{
	/// <summary>
	/// A store row for one item.
	/// </summary>
	public interface IItemBehaviour
	{
		event Action<string> OnBuyItem;
		bool IsBought { get; }
		string GetItemID();
		void SetCost(int cost);
		void SetRestrictionLevel(int restritionLevel);
		void SetUsageName(bool isUse);
		void SetBoughtState(bool isBought);
		void SetUnlockedState(bool isUnlocked);
	}

	/// <summary>
	/// A store category button.
	/// </summary>
	public interface IItemCategory
	{
	}

	/// <summary>
	/// Something that can be made (non-)interactive, e.g. a store row's button.
	/// </summary>
	public interface IInteractive
	{
		void SetInteractive(bool state);
	}
}
