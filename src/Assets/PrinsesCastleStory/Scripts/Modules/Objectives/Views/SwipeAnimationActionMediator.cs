/*
 * Caches its SwipeAnimationActionView in PreRegister so OnRegister can call Init, which freezes
 * the animator before any touch drives it.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
	/// <summary>
	/// Swipe animation action mediator.
	/// </summary>
	public class SwipeAnimationActionMediator : BaseActionMediator
	{
		/// CONST
		
		/// VAR
		
		SwipeAnimationActionView _view;
		
		/// CONSTRUCTOR
		public SwipeAnimationActionMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS
		public override void PreRegister ()
		{
			base.PreRegister ();

			_view = GetComponent<SwipeAnimationActionView>();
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
		/// Empty body, so base.onCompleted never runs for this action.
		/// </summary>
		public override void onCompleted ()
		{
		}
	}
}
