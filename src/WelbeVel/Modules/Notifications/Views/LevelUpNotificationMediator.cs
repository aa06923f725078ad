/*
 * Shows the level-up dialog when the injected experience raises OnLevelUp, by dispatching the
 * shared show signal with the LevelUp type. On each show request it fills the labels with the
 * current level and the item count that the restriction info gives for that level. The labels are
 * refreshed even for requests of other types, since only the view filters by type.
 */
using UnityEngine;
using System.Text;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Data.Entities;

namespace WelbeVel.Modules.Notifications.Views {
	public class LevelUpNotificationMediator : BaseNotificationMediator {

		private LevelUpNotificationView _view;

		[Inject]
		public IExperience _experience { get; set; }

		[Inject]
		public IRestrictionLevelInfo _restrictionLevelInfo { get; set; }

		private int _level;
		private int _newItems;

		public override void PreRegister () {
			base.PreRegister ();
			// Keeps a typed reference alongside the base class's own view reference, found on the
			// same GameObject.
			SetView (GetComponent<LevelUpNotificationView>());
		}

		public override void OnRegister () {
			base.OnRegister ();
			_experience.OnLevelUp += onLevelUp;
		}

		public override void OnRemove () {
			base.OnRemove ();
			_experience.OnLevelUp -= onLevelUp;
		}

		private void onLevelUp () {
			_showNotificationSignal.Dispatch (NotificationType.LevelUp);
		}

		protected override void onShow (NotificationType notificationType) {
			base.onShow (notificationType);

			_level = _experience.Level;
			_newItems = _restrictionLevelInfo.GetItemsForLevel (_level);

			SetCurrentLevelLabel(_level.ToString());
			SetUnlockXItemsLabel (BuildUnlockXItemsLabel (_newItems));
		}


		private void SetView (LevelUpNotificationView view) {
			_view = view;
		}

		private void SetCurrentLevelLabel (string text) {
			_view.SetCurrentLevelLabel (text);
		}

		private void SetUnlockXItemsLabel (string text) {
			_view.SetUnlockXItemsLabel (text);
		}

		/// <summary>
		/// For example, an amount of 3 gives "You unlocked 3 new items".
		/// </summary>
		private string BuildUnlockXItemsLabel (int amount) {

			StringBuilder builder = new StringBuilder ();

			builder.Append ("You unlocked ");

			builder.Append (amount);

			builder.Append (" new items");

			return builder.ToString ();
		}
	}
}
