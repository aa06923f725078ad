/*
 * Base mediator for one notification view on the same GameObject. PreRegister finds the view,
 * OnRegister subscribes to ShowNotificationSignal and initialises the view, and OnRemove reverses
 * both. Each mediator of this kind hears every show request, and the view itself ignores types
 * other than its own.
 */
using UnityEngine;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Notifications.Views {
	public class BaseNotificationMediator : strange.extensions.mediation.impl.Mediator {

		[Inject]
		public ShowNotificationSignal _showNotificationSignal { get; set; }

		/// <summary>
		/// When a subclass sets this to false, show requests are ignored; the base code never
		/// changes it.
		/// </summary>
		protected bool _isEnabled = true;

		private BaseNotificationView _view;

		public override void PreRegister () {
			SetView(GetComponent<BaseNotificationView>());
		}

		public override void OnRegister () {
			_showNotificationSignal.AddListener (onShow);
			_view.Init ();
		}

		public override void OnRemove () {
			_showNotificationSignal.RemoveListener (onShow);
			_view.CleanUp ();
		}

		private void SetView (BaseNotificationView view) {
			_view = view;
		}


		protected virtual void onShow(NotificationType notificationType) {
			
			if (_isEnabled) {
				_view.Show (notificationType);
			}


		}

		protected virtual void onHide(NotificationType notificationType) {
			_view.Hide (notificationType);
		}

		protected virtual void SetTitleLabel (string text) {
			_view.SetTitleLabel (text);
		}

		protected virtual void SetQuestionLabel (string text) {
			_view.SetQuestionLabel (text);
		}

		protected virtual void SetCloseButtonLabel (string text) {
			_view.SetCloseButtonLabel (text);
		}

		protected virtual void SetYesButtonLabel (string text) {
			_view.SetYesButtonLabel (text);
		}

		protected virtual void SetNoButtonLabel (string text) {
			_view.SetNoButtonLabel (text);
		}

		protected virtual void onShow () {

		}
	}
}
