/*
 * Wires the debugging module: StartSignal runs StartDebuggingCommand, and the currency and
 * experience debug views are each paired with their mediator. Both constructors pass straight
 * through to SignalContext.
 */
using UnityEngine;

using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Debugging.Views;
using WelbeVel.Modules.Debugging.Controllers;

namespace WelbeVel.Modules.Debugging.Config
{
	public class DebugContext : SignalContext
	{   
		public DebugContext(MonoBehaviour view) : base(view)
		{

		}

		public DebugContext(MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags) : base(view, flags)
		{

		}

		protected override void mapBindings()
		{
			Instantiate();

			// Without Once(), this command runs on every StartSignal dispatch.
			commandBinder.Bind<StartSignal>().To<StartDebuggingCommand>();

			mediationBinder.Bind<DebugCurrencyView>().To<DebugCurrencyMediator>();
			mediationBinder.Bind<DebugExperienceView>().To<DebugExperienceMediator>();
		}

		private void Instantiate()
		{
		}
	}
}
