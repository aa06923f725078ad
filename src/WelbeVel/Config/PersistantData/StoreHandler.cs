using UnityEngine;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Config.PersistantData
{
	/// <summary>
	/// Store rules: the bought flag per item (in PlayerPrefs), the level check, and the texts of
	/// the store's dialogs.
	/// </summary>
	public static class StoreHandler
	{
		const string ITEM_BOUGHT = "ITEM_BOUGHT_";

		const string TITLE_BUY_ITEM = "Buy Item";
		const string TITLE_NO_MONEY = "Not Enough Money";
		const string QUESTION_BUY_ITEM_FIRST_PART = "Do you want to buy this";
		const string QUESTION_NO_MONEY = "You don't have enough money to buy this item.";
		const string BUTTON_YES = "Y";
		const string BUTTON_NO = "N";
		const string BUTTON_CLOSE = "X";

		const string TITLE_NOT_PASSED_RESTRICTION_LEVEL = "Keep playing to go up level!";
		const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART = "Sorry, you have to be in level";
		const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART = "to get this item";

		public static void Save(Item item, bool bought)
		{
			PlayerPrefs.SetInt(ITEM_BOUGHT + item.UniqueID, bought ? 1 : 0);
		}

		public static bool Load(Item item)
		{
			return PlayerPrefs.GetInt(ITEM_BOUGHT + item.UniqueID, 0) == 1;
		}

		public static bool CheckIfUnlocked(Item item, int level)
		{
			return level >= item.RestrictionLevel;
		}

		public static NotificationConfiguration ReturnConfigurationBuyItem(string displayName, int cost, string currencyName)
		{
			string question = QUESTION_BUY_ITEM_FIRST_PART + " " + displayName + " for " + cost + " " + currencyName + "?";
			return new NotificationConfiguration(TITLE_BUY_ITEM, question, BUTTON_YES, BUTTON_NO);
		}

		public static NotificationConfiguration ReturnConfigurationNoMoney()
		{
			return new NotificationConfiguration(TITLE_NO_MONEY, QUESTION_NO_MONEY, null, null, BUTTON_CLOSE);
		}

		public static NotificationConfiguration ReturnConfigurationNotPassedRestrictionLevel(int level)
		{
			string question = QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART + " " + level + " " + QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART;
			return new NotificationConfiguration(TITLE_NOT_PASSED_RESTRICTION_LEVEL, question, null, null, BUTTON_CLOSE);
		}
	}
}
