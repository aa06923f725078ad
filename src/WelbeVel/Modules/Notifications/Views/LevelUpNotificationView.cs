/*
 * Level-up dialog that adds a current-level label and an unlocked-items label to the base dialog;
 * both setters skip a missing label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Notifications.Views {
	public class LevelUpNotificationView : BaseNotificationView {

		[SerializeField]
		[Header("The current level label")]
		private Text _currentLevelLabel;

		[SerializeField]
		[Header("The unlock x items label")]
		private Text _unlockedXItemsLabel;

		internal void SetCurrentLevelLabel (string text) {

			if (_currentLevelLabel != null) {
				_currentLevelLabel.text = text;
			}
		}

		internal void SetUnlockXItemsLabel (string text) {
			
			// Logs each unlocked-items text before applying it.
			Debug.Log ("Text : " + text);

			if (_unlockedXItemsLabel != null) {
				_unlockedXItemsLabel.text = text;
			}
		}

	}
}
