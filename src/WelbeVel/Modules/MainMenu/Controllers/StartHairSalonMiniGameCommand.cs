/*
 * Loads the HairSalon scene additively; the name must match a scene included in the build.
 */
using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartHairSalonMiniGameCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("HairSalon");
        }
    }
}
