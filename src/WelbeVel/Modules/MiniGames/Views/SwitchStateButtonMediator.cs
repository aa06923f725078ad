/*
 * Forwards clicks of a SwitchStateButtonView to SwitchStateSignal as the button's configured step
 * number. It subscribes after the base ButtonMediator registers and unsubscribes on removal.
 */
using UnityEngine;
using WelbeVel.Modules.Common.Views;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MiniGames.Views {
	public class SwitchStateButtonMediator : ButtonMediator {

		[Inject]
		public SwitchStateButtonView View { get; set; }

		[Inject]
		public SwitchStateSignal SwitchStateSignal { get; set; }

		public override void OnRegister () {
			base.OnRegister ();

			View.OnClick += onSwitchState;
		}

		public override void OnRemove () {
			base.OnRemove ();
			View.OnClick -= onSwitchState;
		}


		private void onSwitchState (int step) {

			SwitchStateSignal.Dispatch (step);
		}

	}
}
