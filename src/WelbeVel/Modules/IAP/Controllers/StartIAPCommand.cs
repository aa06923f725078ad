/*
 * Command IAPContext binds to StartSignal to run once; its Execute body is empty, so that dispatch
 * runs no code here.
 */
using UnityEngine;

using WelbeVel.Data.Entities;
using WelbeVel.Modules.IAP.Services;
using WelbeVel.Modules.IAP.Config;

namespace WelbeVel.Modules.IAP.Controllers
{
	public class StartIAPCommand : strange.extensions.command.impl.Command
	{
		public override void Execute()
		{
		}
	}
}
