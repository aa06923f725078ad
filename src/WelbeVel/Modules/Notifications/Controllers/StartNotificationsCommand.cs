using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Notifications.Controllers {
	/// <summary>
	/// Start command with no work yet.
	/// </summary>
	public class StartNotificationsCommand : Command {

		public override void Execute () {

		}
	}

}
