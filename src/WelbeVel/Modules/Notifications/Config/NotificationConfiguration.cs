/*
 * An immutable set of labels and extra arguments for a configured dialog. Any button label passed
 * as null is stored as NOTSETVALUE, which BuyItemMediator compares against so that it leaves that
 * button's text unchanged.
 */
using UnityEngine;

namespace WelbeVel.Modules.Notifications.Config {
	public class NotificationConfiguration {

		/// <summary>
		/// Marker for an unset label; a caller passing this exact string is treated the same as one
		/// passing null.
		/// </summary>
		public const string NOTSETVALUE = "NotSet";

		/// <summary>
		/// Because extra is a params array, leaving it out gives an empty array rather than null.
		/// Passing null explicitly leaves ExtraParameters null.
		/// </summary>
		public NotificationConfiguration (string title, string question, string yes = null, string no = null, string close = null, params object[] extra) {

			string _yes = yes;
			string _no = no;
			string _close = close;

			if (yes == null) {
				_yes = NOTSETVALUE;
			}

			if (no == null) {
				_no = NOTSETVALUE;
			}

			if (close == null) {
				_close = NOTSETVALUE;
			}
			
			Instantiation (title, question, _yes, _no, _close);

			if (extra != null) {
				_extraParameters = extra;
			}
		}

		public string TitleLabel {
			get {
				return _titleLabel;
			}
		}
		public string QuestionLabel {
			get {
				return _questionLabel;
			}
		}
		public string YesButtonLabel {
			get {
				return _yesButtonLabel;
			}
		}

		public string NoButtonLabel {
			get {
				return _noButtonLabel;
			}
		}

		public string CloseButtonLabel {
			get {
				return _closeButtonLabel;
			}
		}

		public object[] ExtraParameters {
			get {
				return _extraParameters;
			}
		}

		private void Instantiation (string title, string question, string yes, string no, string close) {
			_titleLabel = title;
			_questionLabel = question;
			_yesButtonLabel = yes;
			_noButtonLabel = no;
			_closeButtonLabel = close;
		}

		private string _titleLabel;
		private string _questionLabel;
		private string _yesButtonLabel;
		private string _noButtonLabel;
		private string _closeButtonLabel;

		private object[] _extraParameters;
	}
}
