using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Notifications.Views
{
	public class NotEnoughMoneyMediator : Mediator
	{
	}
}
