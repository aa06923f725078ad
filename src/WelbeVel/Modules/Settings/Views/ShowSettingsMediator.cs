/*
 * An empty Mediator subclass that adds no behaviour of its own.
 */
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Views
{
	public class ShowSettingsMediator : Mediator
	{
	}
}
