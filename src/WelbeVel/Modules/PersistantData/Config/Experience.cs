using System;
using UnityEngine;

namespace WelbeVel.Modules.PersistantData.Config
{
	/// <summary>
	/// Experience saved in PlayerPrefs under "EXPERIENCE_" + Name. Every XPPerLevel points give a
	/// level: level 1 at 0 XP, level L from (L - 1) * XPPerLevel XP.
	/// </summary>
	public class Experience : IExperience
	{
		public const string KeyPrefix = "EXPERIENCE_";
		public const int XPPerLevel = 100;

		public event Action OnLevelUp;
		public event Action<int> OnXpChanged;

		private readonly string _name;
		private int _exp;

		public Experience(string name)
		{
			_name = name;
			_exp = PlayerPrefs.GetInt(KeyPrefix + name, 0);
		}

		public int Level { get { return _exp / XPPerLevel + 1; } }

		public int EXP { get { return _exp; } }

		public string Name { get { return _name; } }

		/// <summary>
		/// The XP at which the current level began.
		/// </summary>
		public int GetXPForLastLevel()
		{
			return (Level - 1) * XPPerLevel;
		}

		/// <summary>
		/// The XP at which the next level begins.
		/// </summary>
		public int GetXPForNextLevel()
		{
			return Level * XPPerLevel;
		}

		public void Add(int amount)
		{
			int previousLevel = Level;

			_exp = Math.Max(0, _exp + amount);
			PlayerPrefs.SetInt(KeyPrefix + _name, _exp);
			PlayerPrefs.Save();

			if (OnXpChanged != null)
			{
				OnXpChanged(_exp);
			}

			if (Level > previousLevel && OnLevelUp != null)
			{
				OnLevelUp();
			}
		}
	}
}
