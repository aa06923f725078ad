/*
 * Sets up the injection context for the spa mini game: shared signals, the start command, and the
 * view-to-mediator pairs that wire each scene view to its logic. The second constructor passes
 * startup flags through to the base context. Some bindings depend on whether this context is the
 * first one started.
 */
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Views;
using UnityEngine;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Controllers;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.MainMenu.Views;
using WelbeVel.Modules.Objectives.Views;
using Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Config
{
	/// <summary>
	/// Spa context.
	/// </summary>
	public class SpaContext : SignalContext
	{
		/// CONST

		/// VAR

		/// PROPERTIES

		/// METHODS

		public SpaContext (MonoBehaviour view) 
			: base(view)
		{
		}

		public SpaContext (MonoBehaviour view, strange.extensions.context.api.ContextStartupFlags flags) 
			: base(view, flags)
		{ 
		}

		protected override void mapBindings()
		{
			// ToSingleton gives every injection within this context the same signal instance, so a
			// dispatch by one mediator reaches listeners added by another.
			injectionBinder.Bind<ResetStateSignal>().ToSingleton();
			injectionBinder.Bind<SwitchStateSignal>().ToSingleton();
			injectionBinder.Bind<DisableButtonSignal>().ToSingleton();
			injectionBinder.Bind<EndMiniGameSignal>().ToSingleton();
			injectionBinder.Bind<ResetMiniGameSignal>().ToSingleton();

			// first starting context?
			// CORE Context
			if (firstContext == this)
			{
				// Bound only when this is the first context started; a spa context started later
				// does not bind these two signals itself.
				injectionBinder.Bind<SubmitResultSignal>().ToSingleton();
				injectionBinder.Bind<RemoveRootSignal>().ToSingleton();
			}

			// COMMANDS
            commandBinder.Bind<StartSignal>().To<StartMiniGamesCommand>().Once();

			// MEDIATORS
			mediationBinder.Bind<SwitchStateButtonView>().To<SwitchStateButtonMediator>();
			// Each pair tells the mediation binder which mediator to create when a view of that
			// type appears under this context.
			mediationBinder.Bind<EndMiniGameButtonView>().To<EndMiniGameButtonMediator>();
			mediationBinder.Bind<ResetMiniGameButtonView>().To<ResetMiniGameButtonMediator>();
			mediationBinder.Bind<BaseMiniGameView>().To<BaseMiniGameMediator>();

			mediationBinder.Bind<Trigger2DView>().To<Trigger2DMediator>();
			mediationBinder.Bind<TriggerButtonView>().To<TriggerButtonMediator>();
			mediationBinder.Bind<TimerActionView>().To<TimerActionMediator>();
			mediationBinder.Bind<ButtonActionView>().To<ButtonActionMediator>();
			mediationBinder.Bind<DropObjectActionView>().To<DropObjectActionMediator>();
			mediationBinder.Bind<SwipeActionView>().To<SwipeActionMediator>();
			mediationBinder.Bind<SwipeAnimationActionView>().To<SwipeAnimationActionMediator>();
			mediationBinder.Bind<ActionListenerView>().To<ActionListenerMediator>();
			mediationBinder.Bind<BaseObjectiveView>().To<BaseObjectiveMediator>();

			mediationBinder.Bind<SpaStateView>().To<SpaStateMediator>();
			mediationBinder.Bind<RemoveRootView>().To<RemoveRootMediator>();


			// first starting context?
			// CORE Context
			if (firstContext != this)
			{
			}
		}
	}
}
