using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.MiniGames.Views
{
	public class EndMiniGameButtonView : View
	{
	}
}
