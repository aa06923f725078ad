/*
 * Caches its SwipeActionView in PreRegister so that OnRegister can call Init, which the view needs
 * before a swipe is checked against the right angle.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
	/// <summary>
	/// Swipe action mediator.
	/// </summary>
	public class SwipeActionMediator : BaseActionMediator
	{
		/// CONST
		
		/// VAR
		SwipeActionView _view;
		
		/// CONSTRUCTOR
		public SwipeActionMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS
		public override void PreRegister ()
		{
			base.PreRegister ();

			_view = GetComponent<SwipeActionView>();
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

		/// <summary>
		/// Empty body: base.onCompleted is not run for swipe actions.
		/// </summary>
		public override void onCompleted ()
		{
		}
	}
}
