/*
 * Loads the scene named Database additively, so the scenes already loaded stay open.
 */
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace WelbeVel.Modules.Database.Controllers
{
	public class LoadDatabaseCommand : Command
	{
		public LoadDatabaseCommand()
		{

		}
		public override void Execute()
		{
			Application.LoadLevelAdditive("Database");
		}
	}
}
