using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Notifications.Views {
	/// <summary>
	/// For the dialogs with only a close button: shows its dialog with the texts of the store's
	/// request.
	/// </summary>
	public class CloseNotificationMediator : BaseNotificationMediator {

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

		/// <summary>
		/// Shows the dialog if it is of that type, then fills the labels from the configuration (a
		/// button's label is found only while it is shown).
		/// </summary>
		private void onShowWithConfiguration (NotificationType notificationType, NotificationConfiguration configuration) {
			onShow (notificationType);
			SetTitleLabel (configuration.TitleLabel);
			SetQuestionLabel (configuration.QuestionLabel);

			if (configuration.CloseButtonLabel != NotificationConfiguration.NOTSETVALUE) {
				SetCloseButtonLabel (configuration.CloseButtonLabel);
			}
		}
	}
}
