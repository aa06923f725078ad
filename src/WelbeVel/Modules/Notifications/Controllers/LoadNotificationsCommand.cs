/*
 * Command that loads the Notifications scene additively, so the scenes already loaded stay open.
 */
using UnityEngine;

using strange.extensions.command.impl;

namespace WelbeVel.Modules.Notifications.Controllers {
	public class LoadNotificationsCommand : Command {

		public override void Execute () {
			Application.LoadLevelAdditive ("Notifications");
		}
	}
}
