/*
 * Caches its DropObjectActionView before registration and forwards act and completion calls to the
 * base mediator.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
	/// <summary>
	/// Drop object action mediator.
	/// </summary>
	public class DropObjectActionMediator : BaseActionMediator
	{
		/// CONST
		
		/// VAR
		
		DropObjectActionView _view;
		
		/// CONSTRUCTOR
		public DropObjectActionMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS
		public override void PreRegister ()
		{
			base.PreRegister ();

			_view = GetComponent<DropObjectActionView>();
		}

		public override void onAct (TriggerState state)
		{
			base.onAct (state);
		}

		public override void onCompleted ()
		{
			// Unlike the button, swipe and timer mediators, this one keeps the base completion
			// behaviour.
			base.onCompleted ();
		}
	}
}
