/*
 * Adds the MainMenu scene to those already loaded, keeping current objects; the scene name must be
 * in the build.
 */
using UnityEngine;
using strange.extensions.command.impl;
namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class LoadMainMenuCommand : Command
    {
        public override void Execute()
        {
            Application.LoadLevelAdditive("MainMenu");
        }
    }
}
