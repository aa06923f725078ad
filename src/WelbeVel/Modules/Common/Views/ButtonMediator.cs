using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Common.Views
{
	/// <summary>
	/// Initializes the ButtonView on its GameObject on register and cleans it up on remove.
	/// </summary>
	public class ButtonMediator : Mediator
	{
		private ButtonView _buttonView;

		public override void OnRegister()
		{
			_buttonView = GetComponent<ButtonView>();
			_buttonView.Init();
		}

		public override void OnRemove()
		{
			_buttonView.CleanUp();
		}
	}
}
