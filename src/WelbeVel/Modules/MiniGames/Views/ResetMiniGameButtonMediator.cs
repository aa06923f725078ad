using WelbeVel.Modules.Common.Views;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MiniGames.Views
{
	/// <summary>
	/// Turns a button click into a hard reset of every state and a switch back to the first step.
	/// </summary>
	public class ResetMiniGameButtonMediator : ButtonMediator
	{
		[Inject]
		public ResetMiniGameButtonView View { get; set; }

		[Inject]
		public ResetStateSignal ResetStateSignal { get; set; }

		[Inject]
		public SwitchStateSignal SwitchStateSignal { get; set; }

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnClick += onResetMiniGame;
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnClick -= onResetMiniGame;
		}

		private void onResetMiniGame()
		{
			ResetStateSignal.Dispatch(true);
			SwitchStateSignal.Dispatch(0);
		}
	}
}
