namespace WelbeVel.Modules.Notifications.Views {
	/// <summary>
	/// The not-enough-money dialog.
	/// </summary>
	public class NotEnoughMoneyMediator : CloseNotificationMediator {
	}
}
