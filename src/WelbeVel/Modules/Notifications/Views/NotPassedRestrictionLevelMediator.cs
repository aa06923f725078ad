namespace WelbeVel.Modules.Notifications.Views {
	/// <summary>
	/// The level-too-low dialog.
	/// </summary>
	public class NotPassedRestrictionLevelMediator : CloseNotificationMediator {
	}
}
