/*
 * Caches its TimerActionView in PreRegister, calls the view's Init on registration and leaves
 * completion to the view by not calling base.onCompleted.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
	/// <summary>
	/// Timer action mediator.
	/// </summary>
	public class TimerActionMediator : BaseActionMediator
	{
		/// CONST
		
		/// VAR
		
		TimerActionView _view;
		
		/// CONSTRUCTOR
		public TimerActionMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS
		public override void PreRegister ()
		{
			base.PreRegister ();

			// Null if the GameObject has no TimerActionView, in which case OnRegister fails on
			// _view.Init().
			_view = GetComponent<TimerActionView>();
		}

		public override void OnRegister ()
		{
			base.OnRegister ();

            _view.Init();
		}

		public override void OnRemove ()
		{
			base.OnRemove ();
		}

		public override void onAct (TriggerState state)
		{
			base.onAct (state);
		}

		public override void onCompleted ()
		{
		}
	}
}
