using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Notifications.Views {
	/// <summary>
	/// Shows its dialog with the texts of the store's request.
	/// </summary>
	public class NotEnoughMoneyMediator : BaseNotificationMediator {

		[Inject]
		public ShowNotificationWithConfigurationSignal _showNotificationWithConfigurationSignal { get; set; }

		public override void OnRegister () {
			_showNotificationWithConfigurationSignal.AddListener (onShowWithConfiguration);
			base.OnRegister ();
		}

		public override void OnRemove () {
			_showNotificationWithConfigurationSignal.RemoveListener (onShowWithConfiguration);
			base.OnRemove ();
		}
	}
}
