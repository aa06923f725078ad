using strange.extensions.mediation.impl;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.MiniGames.Views {
	/// <summary>
	/// Drives the result screen: hands it the gold and experience to credit and shows each result
	/// that a mini-game submits.
	/// </summary>
	public class MiniGameResultMediator : Mediator {

		[Inject]
		public SubmitResultSignal SubmitResultSignal { get; set; }

		[Inject]
		public ICurrency _currency { get; set; }

		[Inject]
		public IExperience _experience { get; set; }

		private MiniGameResultView _view;

		public override void PreRegister () {
			_view = GetComponent<MiniGameResultView> ();
		}

		public override void OnRegister () {
			_view.Init ();
			_view.SetCurrency (_currency);
			_view.SetExperience (_experience);
			SubmitResultSignal.AddListener (onResult);
		}

		public override void OnRemove () {
			SubmitResultSignal.RemoveListener (onResult);
			_view.CleanUp ();
		}

		private void onResult (Result result) {
			_view.onResult (result);
		}
	}
}
