/*
 * Loads the Spa scene additively on top of whatever scenes are already loaded.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartSpaMiniGameCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Spa");
        }
    }
}
