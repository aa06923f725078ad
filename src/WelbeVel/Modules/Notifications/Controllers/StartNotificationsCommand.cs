using UnityEngine;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Notifications.Controllers {
	/// <summary>
	/// Runs on every StartSignal and does nothing.
	/// </summary>
	public class StartNotificationsCommand : Command {

		public override void Execute () {

		}
	}

}
