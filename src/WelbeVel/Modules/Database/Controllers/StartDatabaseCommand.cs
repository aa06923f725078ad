/*
 * Command that DatabaseContext binds to StartSignal with Once, so it runs for the first dispatch
 * only.
 */
using UnityEngine;
using WelbeVel.Modules.Common.Config;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Database.Controllers
{
	public class StartDatabaseCommand : Command
	{
		public StartDatabaseCommand()
		{
		}
		public override void Execute()
		{
		}
	}
}
