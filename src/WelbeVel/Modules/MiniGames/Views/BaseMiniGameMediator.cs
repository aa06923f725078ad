/*
 * Links the mini-game signals to its view. Each SwitchStateSignal step shows that step's state,
 * and EndMiniGameSignal makes the view count its completed states into a Result, which goes out as
 * SubmitResultSignal.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MiniGames.Views
{
	/// <summary>
	/// Moves its mini-game to the step of each SwitchStateSignal, and submits its result when the
	/// mini-game ends.
	/// </summary>
	public class BaseMiniGameMediator : Mediator
	{
		[Inject]
		public BaseMiniGameView View { get; set; }

		[Inject]
		public SwitchStateSignal SwitchStateSignal { get; set; }

		[Inject]
		public EndMiniGameSignal EndMiniGameSignal { get; set; }

		[Inject]
		public SubmitResultSignal SubmitResultSignal { get; set; }

		public override void OnRegister()
		{
			SwitchStateSignal.AddListener(onSwitchState);
			EndMiniGameSignal.AddListener(onEndMiniGame);
		}

		public override void OnRemove()
		{
			SwitchStateSignal.RemoveListener(onSwitchState);
			EndMiniGameSignal.RemoveListener(onEndMiniGame);
		}

		private void onSwitchState(int step)
		{
			// A step outside the states' range, such as -1, hides every state, since no index
			// equals it.
			View.SwitchState(step);
		}

		private void onEndMiniGame()
		{
			SubmitResultSignal.Dispatch(View.CreateResult());
		}
	}
}
