/*
 * Loads the Manicure scene additively, so the current scene's objects stay loaded alongside it.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartManicureMiniGameCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Manicure");
        }
    }
}
