/*
 * Signal types for the notifications module; the typed ones carry a notification type, a
 * configuration, or whether an item was bought.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Notifications.Config {

	public class LoadNotificationSignal : Signal {

	}

	public class ShowNotificationSignal : Signal<NotificationType> {
		
	}

	public class EnableNotificationsSignal : Signal {

	}

	public class ShowNotificationWithConfigurationSignal : Signal<NotificationType, NotificationConfiguration> {

	}
		
	public class SetConfigurations : Signal {
	
	}

	public class ReportItemBoughtSignal : Signal<bool> {

	}
}
