using UnityEngine;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// Tells how many items a level unlocks.
	/// </summary>
	public interface IRestrictionLevelInfo
	{
		int GetItemsForLevel(int level);
	}

	/// <summary>
	/// Counts, in the database cached in the DatabaseContainer asset, the items whose restriction
	/// level is the given level.
	/// </summary>
	public class RestrictionLevelInfo : IRestrictionLevelInfo
	{
		public RestrictionLevelInfo()
		{
		}

		public int GetItemsForLevel(int level)
		{
			var container = (DatabaseContainer)Resources.Load("DatabaseContainer");
			if (container == null || !container.IsDatabaseCached())
			{
				return 0;
			}

			var database = container.GetCachedDatabase();
			if (database.MiniGames == null)
			{
				return 0;
			}

			int count = 0;
			foreach (var miniGame in database.MiniGames)
			{
				if (miniGame.MiniGameOptions == null)
				{
					continue;
				}
				foreach (var option in miniGame.MiniGameOptions)
				{
					if (option.Items == null)
					{
						continue;
					}
					foreach (var item in option.Items)
					{
						if (item.RestrictionLevel == level)
						{
							count++;
						}
					}
				}
			}
			return count;
		}
	}
}
