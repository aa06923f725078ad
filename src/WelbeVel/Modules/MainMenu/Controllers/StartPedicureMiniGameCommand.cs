/*
 * Loads the Pedicure scene additively; objects already loaded, the menu included, stay in place.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartPedicureMiniGameCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Pedicure");
        }
    }
}
