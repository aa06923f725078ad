using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Objectives.Views
{
	/// <summary>
	/// Hooks its objective view to the action on the same GameObject while registered.
	/// </summary>
	public class BaseObjectiveMediator : Mediator
	{
		private BaseObjectiveView _view;

		public override void PreRegister ()
		{
			_view = GetComponent<BaseObjectiveView>();
		}

		public override void OnRegister ()
		{
			_view.Init();
		}

		public override void OnRemove ()
		{
			_view.CleanUp();
		}
	}
}
