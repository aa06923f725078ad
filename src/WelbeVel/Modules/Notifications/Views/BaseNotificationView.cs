/*
 * Base dialog view that shows and hides one notification type. Init wires the close, yes and no
 * buttons, looks up the optional canvas and animation handlers, and starts hidden. Show and Hide
 * act only when the requested type matches the inspector's _notificationType. Subclasses override
 * onYes, onNo and onClose to react to answers, and the label setters skip missing UI elements.
 */
using UnityEngine;
using WelbeVel.Modules.Notifications.Config;
using UnityEngine.UI;

namespace WelbeVel.Modules.Notifications.Views {
	public class BaseNotificationView : strange.extensions.mediation.impl.View {

		[Header("The notification type")]
		[SerializeField]
		protected NotificationType _notificationType;

		[Header("The notification object")]
		[SerializeField]
		protected GameObject _notificationObject;

		[SerializeField]
		[Header("The title label")]
		protected Text _titleLabel;

		[Header("The question label")]
		[SerializeField]
		protected Text _questionLabel;

		[Header("The close button")]
		[SerializeField]
		protected Button _closeButton;

		[SerializeField]
		[Header("The yes button")]
		protected Button _yesButton;

		[SerializeField]
		[Header("The no button")]
		protected Button _noButton;

		[Header("The canvas handler")]
		[SerializeField]
		protected GameObject _canvasHandler;

		[SerializeField]
		[Header("The collection animations handler")]
		protected GameObject _collectionAnimationHandler;

		/// <summary>
		/// Found once in Init. They stay null if the target object is unset or lacks the component,
		/// and every use then skips them.
		/// </summary>
		private ICanvasHandler _canvas;
		private ICollectionAnimations _collectionAnimations;

		internal virtual void Init () {

			if (_closeButton != null) {
				_closeButton.onClick.AddListener (onClose);
			}

			// The yes and no buttons hide the dialog before their own handler runs, so onYes and
			// onNo run with the dialog already hidden. They do not go through onClose, which is the
			// close button's answer.
			if (_yesButton != null) {
				_yesButton.onClick.AddListener (onAnswered);
				_yesButton.onClick.AddListener (onYes);
			}

			if (_noButton != null) {
				_noButton.onClick.AddListener (onAnswered);
				_noButton.onClick.AddListener (onNo);
			}

			if (_canvasHandler != null) {
				_canvas = _canvasHandler.GetComponent<ICanvasHandler> ();
			}

			if (_collectionAnimationHandler != null) {
				_collectionAnimations = _collectionAnimationHandler.GetComponent<ICollectionAnimations> ();
			}

			// Starts with the canvas and the dialog object off, so nothing shows until Show is
			// called.
			SetCanvasState (false);
			SetState (false);
		}

		/// <summary>
		/// Removes the same button listeners Init added; the handler lookups are kept.
		/// </summary>
		internal virtual void CleanUp () {

			if (_closeButton != null) {
				_closeButton.onClick.RemoveListener (onClose);
			}


			if (_yesButton != null) {
				_yesButton.onClick.RemoveListener (onAnswered);
				_yesButton.onClick.RemoveListener (onYes);
			}


			if (_noButton != null) {
				_noButton.onClick.RemoveListener (onAnswered);
				_noButton.onClick.RemoveListener (onNo);
			}

		}

		internal virtual void SetTitleLabel (string text) {
			
			if (_titleLabel != null) {
				_titleLabel.text = text;
			}

		}

		internal virtual void SetQuestionLabel (string text) {

			if (_questionLabel != null) {
				_questionLabel.text = text;
			}

		}

		internal virtual void SetCloseButtonLabel (string text) {
			SetButtonLabel (_closeButton, text);
		}

		internal virtual void SetYesButtonLabel (string text) {
			SetButtonLabel (_yesButton, text);
		}

		internal virtual void SetNoButtonLabel (string text) {
			SetButtonLabel (_noButton, text);
		}

		/// <summary>
		/// Resets the animations, activates the dialog and canvas, and then starts the animations
		/// with the arguments 99 and 1f, so each showing begins its animations afresh.
		/// </summary>
		internal virtual void Show (NotificationType notificiationType) {
			
			// Any other type returns early. Every mediator built on BaseNotificationMediator
			// passes each show request here, and this check picks the matching dialog.
			if (!_notificationType.Equals(notificiationType)) {
				return;
			}

			if (_collectionAnimations != null) {
				_collectionAnimations.ResetAnimations ();
			}

			SetState (true);
			SetCanvasState (true);

			if (_collectionAnimations != null) {
				_collectionAnimations.Init (99, 1f);
			}

		}

		internal virtual void Hide (NotificationType notificiationType) {
			
			if (!_notificationType.Equals(notificiationType)) {
				return;
			}

			SetState (false);
			SetCanvasState (false);

		}



		/// <summary>
		/// Writes to the first Text found on the button or its children; a button without one keeps
		/// its text.
		/// </summary>
		protected virtual void SetButtonLabel (Button button, string text) {
			
			if (button == null) {
				return;
			}

			Text label = button.GetComponentInChildren<Text> ();

			if (label != null) {
				label.text = text;
			}
		}

		/// <summary>
		/// Hides with no type check, unlike Hide; subclasses chain to it to add their own close
		/// answer.
		/// </summary>
		protected virtual void onClose () {
			SetCanvasState (false);
			SetState (false);
		}

		private void onAnswered () {
			Hide (_notificationType);
		}

		protected virtual void onYes () { }




		protected virtual void onNo () { }

		protected virtual void SetState (bool state) {

			if (_notificationObject != null) {
				_notificationObject.SetActive (state);
			}
		}

		/// <summary>
		/// With no canvas handler, both states do nothing; true enables the canvas and false
		/// disables it.
		/// </summary>
		protected virtual void SetCanvasState (bool state) {

			if (_canvas == null) {
				return;
			}

			if (state) {
				_canvas.Enable ();
			}

			if (!state) {
				_canvas.Disable ();
			}
		}
	}
}
