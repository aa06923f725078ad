/*
 * Ties the Trigger2DView's helper subscription to the mediator's lifetime: the view is cached in
 * PreRegister, subscribed through Init on registration and unsubscribed through CleanUp on
 * removal.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
	/// <summary>
	/// Trigger 2D mediator.
	/// </summary>
	public class Trigger2DMediator : BaseTriggerMediator
	{
		/// CONST
		
		/// VAR
		
		Trigger2DView _view;
		
		/// CONSTRUCTOR
		public Trigger2DMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS

		public override void PreRegister ()
		{
			base.PreRegister ();

			_view = GetComponent<Trigger2DView>();
		}

		public override void OnRegister ()
		{
			base.OnRegister ();

            _view.Init();
		}

		public override void OnRemove ()
		{
			base.OnRemove ();

            // Without this, the helper keeps calling the view's Trigger after the mediator is
            // removed.
            _view.CleanUp();
		}

		protected override void onTrigger (TriggerState state)
		{
			base.onTrigger (state);
		}
	}
}
