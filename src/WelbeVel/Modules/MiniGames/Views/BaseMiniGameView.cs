using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MiniGames.Views
{
	/// <summary>
	/// A mini-game: its states in step order, of which the current step's is shown, and its result,
	/// the share of its states that are completed.
	/// </summary>
	public class BaseMiniGameView : View
	{
		[SerializeField]
		[Header("Mini Game")]
		private MiniGameName _miniGameName;

		[SerializeField]
		[Header("States, in step order")]
		private BaseStateView[] _states = new BaseStateView[0];

		internal void SwitchState(int step)
		{
			for (int i = 0; i < _states.Length; i++)
			{
				_states[i].gameObject.SetActive(i == step);
			}
		}

		internal Result CreateResult()
		{
			int completed = 0;
			foreach (BaseStateView state in _states)
			{
				if (state.IsCompleted)
				{
					completed++;
				}
			}
			return new Result(_miniGameName.ToString(), _states.Length == 0 ? 0f : (float)completed / _states.Length);
		}
	}
}
