/*
 * Hands the injected experience to the DebugExperienceView on the same object and starts it on
 * registration, then calls its CleanUp on removal so the view's level-up and XP handlers are
 * detached.
 */
using UnityEngine;

using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views
{
	public class DebugExperienceMediator : strange.extensions.mediation.impl.Mediator
	{
		private DebugExperienceView _view;

		[Inject]
		public IExperience _experience {get;set;}

		public override void PreRegister()
		{
			SetView(GetComponent<DebugExperienceView>());
		}

		public override void OnRegister()
		{
			_view.SetExperience(_experience);
			_view.Init();
		}

		public override void OnRemove()
		{
			_view.CleanUp();
		}

		private void SetView(DebugExperienceView view)
		{
			_view = view;
		}
	}
}
