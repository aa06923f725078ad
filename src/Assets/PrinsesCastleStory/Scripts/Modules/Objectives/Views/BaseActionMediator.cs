using strange.extensions.mediation.impl;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
	/// <summary>
	/// Passes trigger states to the action view on its GameObject (onAct, called by the trigger
	/// mediator there) and hears the action's completion (onCompleted).
	/// </summary>
	public class BaseActionMediator : Mediator
	{
		private BaseActionView _actionView;

		public override void PreRegister ()
		{
			_actionView = GetComponent<BaseActionView>();
		}

		public override void OnRegister ()
		{
			_actionView.OnCompleted += onCompleted;
		}

		public override void OnRemove ()
		{
			_actionView.OnCompleted -= onCompleted;
		}

		public virtual void onAct (TriggerState state)
		{
			_actionView.Act(state);
		}

		/// <summary>
		/// The mediator's own reaction to a completed action; the objective hears the view itself.
		/// </summary>
		public virtual void onCompleted ()
		{
		}
	}
}
