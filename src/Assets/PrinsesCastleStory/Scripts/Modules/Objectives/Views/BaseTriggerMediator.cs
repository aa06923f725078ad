using strange.extensions.mediation.impl;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
	/// <summary>
	/// Hears its trigger view and passes each trigger state to the action mediator on the same
	/// GameObject.
	/// </summary>
	public class BaseTriggerMediator : Mediator
	{
		private BaseTriggerView _triggerView;

		public override void PreRegister ()
		{
			_triggerView = GetComponent<BaseTriggerView>();
		}

		public override void OnRegister ()
		{
			_triggerView.OnTrigger += onTrigger;
		}

		public override void OnRemove ()
		{
			_triggerView.OnTrigger -= onTrigger;
		}

		protected virtual void onTrigger (TriggerState state)
		{
			// No action mediator when the object's action view is not bound in the context.
			BaseActionMediator action = GetComponent<BaseActionMediator>();
			if (action != null)
			{
				action.onAct(state);
			}
		}
	}
}
