/*
 * Loads the scene named Debugging additively, keeping the scenes already open, each time this
 * command executes.
 */
using UnityEngine;

using WelbeVel.Modules.Debugging.Config;

namespace WelbeVel.Modules.Debugging.Controllers
{
	public class LoadDebuggingCommand : strange.extensions.command.impl.Command
	{
		public override void Execute ()
		{
			Application.LoadLevelAdditive("Debugging");
		}
	}
}
