/*
 * Loads the scene named IAP additively, on top of the scenes already open.
 */
using UnityEngine;

namespace WelbeVel.Modules.IAP.Controllers
{
	public class LoadIAPCommand : strange.extensions.command.impl.Command
	{
		public override void Execute()
		{
			Application.LoadLevelAdditive("IAP");
		}
	}
}
