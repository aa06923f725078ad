using System;

namespace WelbeVel.Modules.PersistantData.Config
{
	/// <summary>
	/// Experience points and the level they give.
	/// </summary>
	public interface IExperience
	{
		event Action OnLevelUp;
		event Action<int> OnXpChanged;
		int Level { get; }
		int EXP { get; }
		string Name { get; }
		int GetXPForLastLevel();
		int GetXPForNextLevel();
		void Add(int amount);
	}
}
