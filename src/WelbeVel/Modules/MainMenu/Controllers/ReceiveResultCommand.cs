/*
 * Runs on ReceivedResultSignal, with the dispatched Result injected into _result before Execute is
 * called.
 */
using strange.extensions.command.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Controllers
{
    public class ReceiveResultCommand : Command
    {
        [Inject]
        public Result _result { get; set; }

        public override void Execute()
        {
        }
    }
}
