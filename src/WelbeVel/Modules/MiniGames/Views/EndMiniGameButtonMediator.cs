/*
 * Adds the end-mini-game step on top of ButtonMediator's click wiring, subscribing and
 * unsubscribing after the base does.
 */
using WelbeVel.Modules.Common.Views;

namespace WelbeVel.Modules.MiniGames.Views
{
	/// <summary>
	/// Turns a button click into an EndMiniGameSignal.
	/// </summary>
	public class EndMiniGameButtonMediator : ButtonMediator
	{
		[Inject]
		public EndMiniGameButtonView View { get; set; }

		[Inject]
		public EndMiniGameSignal EndMiniGameSignal { get; set; }

		public override void OnRegister()
		{
			// base.OnRegister runs Init on this GameObject's ButtonView, hooking the button's
			// click to its onClick handler.
			base.OnRegister();
			View.OnClick += onEndMiniGame;
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnClick -= onEndMiniGame;
		}

		private void onEndMiniGame()
		{
			EndMiniGameSignal.Dispatch();
		}
	}
}
