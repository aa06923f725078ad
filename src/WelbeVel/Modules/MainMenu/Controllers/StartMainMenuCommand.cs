/*
 * Runs on StartSignal when the context starts; its Execute changes nothing.
 */
using strange.extensions.command.impl;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class StartMainMenuCommand : Command
    {
        public override void Execute()
        {

        }
    }
}
