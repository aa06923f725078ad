/*
 * Mediator for the buy dialog that fills its labels from a NotificationConfiguration and reports
 * the user's answer. It listens for ShowNotificationWithConfigurationSignal in addition to the
 * base show signal. It relays the view's OnItemBought result on the cross-context
 * ReportItemBoughtSignal.
 */
using UnityEngine;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Notifications.Views {
	public class BuyItemMediator : BaseNotificationMediator {

		private BuyItemView _view;

		[Inject]
		public ShowNotificationWithConfigurationSignal _showNotificationWithConfigurationSignal { get; set; }

		[Inject]
		public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; }

		public override void PreRegister () {
			base.PreRegister ();
			_view = GetComponent<BuyItemView>();
		}

		public override void OnRegister () {
			_showNotificationWithConfigurationSignal.AddListener (onShowNotification);
			base.OnRegister ();
			_view.OnItemBought += OnReportItemBought;
		}

		public override void OnRemove () {
			_showNotificationWithConfigurationSignal.RemoveListener (onShowNotification);
			base.OnRemove ();
			_view.OnItemBought -= OnReportItemBought;
		}

		private void onShowNotification (NotificationType notificationType, NotificationConfiguration configuration) {

			string title = configuration.TitleLabel;
			string question = configuration.QuestionLabel;
			string yes = configuration.YesButtonLabel;
			string no = configuration.NoButtonLabel;
			string close = configuration.CloseButtonLabel;

			object[] extra = configuration.ExtraParameters;

			// The first extra argument is read as an int price id, which defaults to 0 when there
			// are no extras. A first element that is not a boxed int makes the unboxing cast
			// throw.
			int priceId = 0;

			if (extra != null) {
				if (extra != null && extra.Length > 0) {
					priceId = (int)extra [0];
				}
			}

			// Labels are written whether or not Show displayed the dialog, because the type check
			// lives inside Show.
			if (_isEnabled) {
				_view.Show (notificationType);
			}

			SetTitleLabel (title);
			SetQuestionLabel (question);

			// NOTSETVALUE leaves the button's current text, so a configuration built with only a
			// title and a question changes no button labels.
			if (yes != NotificationConfiguration.NOTSETVALUE) {
				
				SetYesButtonLabel (yes);
			}

			if (no != NotificationConfiguration.NOTSETVALUE) {
				
				SetNoButtonLabel (no);
			}

			if (close != NotificationConfiguration.NOTSETVALUE) {

				SetCloseButtonLabel (close);
			}
		}

		private void OnReportItemBought (bool isBought) {
			_reportItemBoughtSignal.Dispatch (isBought);
		}




	}
}
