/*
 * Command the debugging context binds to StartSignal; its Execute body is empty.
 */
using UnityEngine;

namespace WelbeVel.Modules.Debugging.Controllers
{
	public class StartDebuggingCommand : strange.extensions.command.impl.Command
	{
		public override void Execute()
		{
		}
	}
}
