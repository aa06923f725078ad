/*
 * Wires the first scene's context. On launch, SignalContext dispatches StartSignal, which runs the
 * database, notifications, IAP and debugging load commands. The start-game and main-menu signals
 * each run their own command, and the start-game and close-context buttons get their mediators.
 */
using UnityEngine;
using strange.extensions.context.api;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Main.Controller;
using WelbeVel.Modules.Main.Views;
using WelbeVel.Modules.MainMenu.Config;
using WelbeVel.Modules.MainMenu.Controllers;
using WelbeVel.Modules.Database.Controllers;
using WelbeVel.Modules.Notifications.Controllers;
using WelbeVel.Modules.IAP.Controllers;
using WelbeVel.Modules.Debugging.Controllers;

namespace WelbeVel.Modules.Main.Config
{
    /// <summary>
    /// Context of the first scene: it loads the module scenes and leads from the title to the main menu.
    /// </summary>
    public class MainContext : SignalContext
    {
        public MainContext(MonoBehaviour view) : base(view)
        {
        }

        public MainContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            // Once drops this binding after it has fired, so a later StartSignal dispatch in this
            // context does not load the modules again.
            commandBinder.Bind<StartSignal>().To<LoadDatabaseCommand>().To<LoadNotificationsCommand>()
                .To<LoadIAPCommand>().To<LoadDebuggingCommand>().Once();
            commandBinder.Bind<StartGameSignal>().To<StartGameCommand>();
            commandBinder.Bind<LoadMainMenuSignal>().To<LoadMainMenuCommand>();

            mediationBinder.Bind<StartGameButtonView>().To<StartGameButtonMediator>();
            mediationBinder.Bind<CloseContextButtonView>().To<CloseContextButtonMediator>();
        }
    }
}
