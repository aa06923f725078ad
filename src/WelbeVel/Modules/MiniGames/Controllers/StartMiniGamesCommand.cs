/*
 * A Strange command whose Execute does nothing when the command runs.
 */
using UnityEngine;

using strange.extensions.command.impl;

namespace WelbeVel.Modules.MiniGames.Controllers {
	public class StartMiniGamesCommand : Command {

		public override void Execute () {
		}
	}
}
