using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace WelbeVel.Modules.Common.Config
{
	/// <summary>
	/// Context whose commands are driven by signals; it binds its own StartSignal and dispatches it
	/// once the context has launched.
	/// </summary>
	public class SignalContext : MVCSContext
	{
		public SignalContext(MonoBehaviour view) : base(view)
		{
		}

		public SignalContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags)
		{
		}

		protected override void addCoreComponents()
		{
			base.addCoreComponents();
			// Local to this context, so one launch runs only this context's start command.
			injectionBinder.Bind<StartSignal>().ToSingleton();
		}

		public override void Launch()
		{
			base.Launch();
			injectionBinder.GetInstance<StartSignal>().Dispatch();
		}
	}
}
