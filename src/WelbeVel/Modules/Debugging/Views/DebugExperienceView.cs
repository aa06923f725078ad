/*
 * Debug panel for experience. Add grants the serialized amount and then refreshes the hidden
 * fields with the name, level, current XP and the XP of the previous and next level. Init fills
 * those fields and subscribes handlers that only log level-ups and XP changes; CleanUp detaches
 * them. SetExperience must come before Init, which reads it.
 */
using UnityEngine;

using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views
{
	public class DebugExperienceView : strange.extensions.mediation.impl.View
	{
		private IExperience _experience;

		[Header("Amount to add")]
		[SerializeField]
		int _amount;

		[HideInInspector]
		public int _xpLastLevel;
		[HideInInspector]
		public int _xpNextLevel;
		[HideInInspector]
		public int _currentExp;
		[HideInInspector]
		public int _currentLevel;

		[HideInInspector]
		public string _name = string.Empty;

		public void Init()
		{
			SetInformation();
			// These subscriptions must be undone by CleanUp, or the experience keeps calling into
			// this view.
			_experience.OnLevelUp += onLevelUp;
			_experience.OnXpChanged += onXpChanged;
		}

		public void CleanUp()
		{
			_experience.OnLevelUp -= onLevelUp;
			_experience.OnXpChanged -= onXpChanged;
		}

		public void Add()
		{
			_experience.Add(_amount);
			SetInformation();
		}

		public void SetExperience(IExperience experience)
		{
			_experience = experience;
		}

		public void SetInformation()
		{
			_name = _experience.Name;
			_xpLastLevel =  _experience.GetXPForLastLevel();
			_xpNextLevel = _experience.GetXPForNextLevel();
			_currentExp = _experience.EXP;
			_currentLevel = _experience.Level;

		}

		private void onLevelUp()
		{
			Debug.Log("LEVEL UP : " + _experience.Level);
		}

		private void onXpChanged(int exp)
		{
			Debug.Log("CURRENT EXP : " + exp);
		}
	}
}
