/*
 * Adds no members; all its behaviour comes from BaseNotificationView.
 */
namespace WelbeVel.Modules.Notifications.Views {
	public class NotEnoughMoneyView : BaseNotificationView {

	}
}
