/*
 * A Strange command whose execution only dispatches the injected LoadMainMenuSignal, passing
 * control on to main-menu loading.
 */
using strange.extensions.command.impl;
using UnityEngine;
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.Main.Controller
{
    public class StartGameCommand : Command
    {
        [Inject] public LoadMainMenuSignal LoadMainMenuSignal { get; set; }

        public override void Execute()
        {
            LoadMainMenuSignal.Dispatch();
        }
    }
}
