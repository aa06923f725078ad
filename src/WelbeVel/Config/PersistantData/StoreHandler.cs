/*
 * Static helpers with no state of their own: the bought flag lives in PlayerPrefs, and each dialog
 * is built anew on each call, so the methods can be called in any order.
 */
using UnityEngine;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Config.PersistantData
{
	/// <summary>
	/// Store rules: the bought flag per item (in PlayerPrefs), the level check, and the texts of
	/// the store's dialogs, which are the texts ItemStoreView holds.
	/// </summary>
	public static class StoreHandler
	{
		public static void Save(Item item, bool bought)
		{
			// The key is ITEM_BOUGHT followed by the item's UniqueID, so items with the same
			// UniqueID share one flag.
			PlayerPrefs.SetInt(ItemStoreView.ITEM_BOUGHT + item.UniqueID, bought ? 1 : 0);
		}

		public static bool Load(Item item)
		{
			// An item never saved reads the default 0 and counts as not bought; so does any stored
			// value other than 1.
			return PlayerPrefs.GetInt(ItemStoreView.ITEM_BOUGHT + item.UniqueID, 0) == 1;
		}

		public static bool CheckIfUnlocked(Item item, int level)
		{
			// Inclusive: an item with restriction level 3 is unlocked at level 3 and above.
			return level >= item.RestrictionLevel;
		}

		public static NotificationConfiguration ReturnConfigurationBuyItem(string displayName, int cost, string currencyName)
		{
			// For display name Hat, cost 50 and currency coins, the question ends "Hat for 50
			// coins?".
			string question = ItemStoreView.QUESTION_BUY_ITEM_FIRST_PART + " " + displayName + " for " + cost + " " + currencyName + "?";
			return new NotificationConfiguration(ItemStoreView.TITLE_BUY_ITEM, question, ItemStoreView.BUTTON_YES, ItemStoreView.BUTTON_NO);
		}

		public static NotificationConfiguration ReturnConfigurationNoMoney()
		{
			return new NotificationConfiguration(ItemStoreView.TITLE_NO_MONEY, ItemStoreView.QUESTION_NO_MONEY, null, null, ItemStoreView.BUTTON_CLOSE);
		}

		public static NotificationConfiguration ReturnConfigurationNotPassedRestrictionLevel(int level)
		{
			string question = ItemStoreView.QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART + " " + level + " " + ItemStoreView.QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART;
			return new NotificationConfiguration(ItemStoreView.TITLE_NOT_PASSED_RESTRICTION_LEVEL, question, null, null, ItemStoreView.BUTTON_CLOSE);
		}
	}
}
