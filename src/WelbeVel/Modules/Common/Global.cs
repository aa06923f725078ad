/*
 * Holds game-wide settings in static fields that are built once, on first use of the class: the
 * coin packs offered for purchase, and the reward maxima of each mini-game, which
 * ReturnDataWithName reads by name.
 */
using System;
using System.Collections.Generic;
using WelbeVel.Modules.IAP.Config;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Common
{
	/// <summary>
	/// Game-wide settings.
	/// </summary>
	public static class Global
	{
		public static CurrencyPack[] CurrencyPacks = new CurrencyPack[]
		{
			Pack("coins_small", 100),
			Pack("coins_medium", 500),
			Pack("coins_large", 1200),
			Pack("remove_ads", 0, true)
		};

		public static bool AnalyticsModuleEnabled = false;

		public static string MoreGameUrl = "http://127.0.0.1/moregames";

		public static float MaxStars = 3f;

		// Reward maxima by mini-game name (a MiniGameName member's name, as Result.Name holds it).
		private static readonly Dictionary<string, MiniGameData> _miniGames = MiniGames();

		public static MiniGameData ReturnDataWithName(string name)
		{
			// The indexer throws KeyNotFoundException for a name that is not a MiniGameName
			// member, such as a misspelt one.
			return _miniGames[name];
		}

		private static CurrencyPack Pack(string packID, int amount, bool isRemoveAd = false)
		{
			CurrencyPack pack = new CurrencyPack();
			pack.SetPackID(packID);
			pack.SetAmount(amount);
			pack.SetIsRemoveAd(isRemoveAd);
			return pack;
		}

		private static Dictionary<string, MiniGameData> MiniGames()
		{
			Dictionary<string, MiniGameData> data = new Dictionary<string, MiniGameData>();
			foreach (string name in Enum.GetNames(typeof(MiniGameName)))
			{
				// Every mini-game gets the same maxima, 100 XP and 50 gold, so a Result with score
				// 0.5 scales them to 50 and 25.
				data[name] = new MiniGameData(100f, 50f);
			}
			return data;
		}
	}
}
