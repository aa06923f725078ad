/*
 * Loads the Dressup scene additively on top of the menu, leaving loaded objects in place.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartDressupMiniGameCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("Dressup");
        }
    }
}
