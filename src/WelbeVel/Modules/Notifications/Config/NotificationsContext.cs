/*
 * Strange context for the notifications module. It shares the show, show-with-configuration and
 * item-bought signals as cross-context singletons and runs StartNotificationsCommand on
 * StartSignal. It also pairs each notification view with its mediator, so the mediator is created
 * when the view registers.
 */
using UnityEngine;
using strange.extensions.context.api;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Notifications.Controllers;
using WelbeVel.Modules.Notifications.Views;

namespace WelbeVel.Modules.Notifications.Config {
	public class NotificationsContext : SignalContext {
		public NotificationsContext(MonoBehaviour view) : base (view) {

		}

		public NotificationsContext(MonoBehaviour view, ContextStartupFlags flags) : base (view, flags) {

		}

		protected override void mapBindings() {
			// Cross-context, so the store in the database context asks for dialogs and hears the
			// answer on the same instances.
			injectionBinder.Bind<ShowNotificationSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowNotificationWithConfigurationSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ReportItemBoughtSignal>().ToSingleton().CrossContext();
			commandBinder.Bind<StartSignal>().To<StartNotificationsCommand>();
			// A view type must be listed here for its mediator to be attached; otherwise its
			// dialog never reacts to signals.
			mediationBinder.Bind<LevelUpNotificationView>().To<LevelUpNotificationMediator>();
			mediationBinder.Bind<QuitGameNotificationView>().To<QuitGameNotificationMediator>();
			mediationBinder.Bind<BuyItemView>().To<BuyItemMediator>();
			mediationBinder.Bind<NotEnoughMoneyView>().To<NotEnoughMoneyMediator>();
			mediationBinder.Bind<NotPassedRestrictionLevelView>().To<NotPassedRestrictionLevelMediator>();
		}
	}
}
