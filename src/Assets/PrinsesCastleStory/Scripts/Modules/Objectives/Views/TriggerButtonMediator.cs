/*
 * Caches its TriggerButtonView in PreRegister, adds the view's button listeners on registration
 * and removes them on removal, so clicks trigger only while the mediator exists.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
	/// <summary>
	/// Trigger button mediator.
	/// </summary>
	public class TriggerButtonMediator : BaseTriggerMediator
	{
		/// CONST
		
		/// VAR
		
		TriggerButtonView _view;
		
		/// CONSTRUCTOR
		public TriggerButtonMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS
		public override void PreRegister ()
		{
			base.PreRegister ();

			// The view must be found here, since both OnRegister and OnRemove call into it.
			_view = GetComponent<TriggerButtonView>();
		}

		public override void OnRegister ()
		{
			base.OnRegister ();

			_view.Init();
		}

		public override void OnRemove ()
		{
			base.OnRemove ();

			_view.CleanUp();
		}

		protected override void onTrigger (TriggerState state)
		{
			base.onTrigger (state);
		}
	}
}
