/*
 * Adds the Makeup scene to the running scenes without unloading the menu's objects.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartMakeupMiniGameCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Makeup");
        }
    }
}
