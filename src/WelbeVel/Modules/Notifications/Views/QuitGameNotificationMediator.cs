/*
 * Adds no members; it acts exactly as BaseNotificationMediator does.
 */
namespace WelbeVel.Modules.Notifications.Views {
	public class QuitGameNotificationMediator : BaseNotificationMediator {

	}
}
