/*
 * Caches its ButtonActionView in PreRegister and otherwise passes lifecycle and act calls to the
 * base mediator.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
	/// <summary>
	/// Button action mediator.
	/// </summary>
	public class ButtonActionMediator : BaseActionMediator
	{
		/// CONST
		
		/// VAR
		
		ButtonActionView _view;
		
		/// CONSTRUCTOR
		public ButtonActionMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS
		public override void PreRegister ()
		{
			base.PreRegister ();

			// Looked up on the same GameObject; stays null if no ButtonActionView is attached.
			_view = GetComponent<ButtonActionView>();
		}

		public override void OnRegister ()
		{
			base.OnRegister ();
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
		/// Empty override: base.onCompleted is not called here, unlike DropObjectActionMediator,
		/// which does call it.
		/// </summary>
		public override void onCompleted ()
		{
		}

	}
}
