using System;
using WelbeVel.Modules.Common.Views;

namespace WelbeVel.Modules.MiniGames.Views
{
	/// <summary>
	/// Button that reports a click to reset the mini-game.
	/// </summary>
	public class ResetMiniGameButtonView : ButtonView
	{
		public event Action OnClick;

		protected override void onClick()
		{
			if (OnClick != null)
			{
				OnClick();
			}
		}
	}
}
