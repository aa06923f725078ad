/*
 * Sets up the main menu's injection context: it binds shared signals, maps six mini-game start
 * signals to commands that load the matching scene, and attaches mediators to the menu's views.
 * The five signals bound with CrossContext as singletons are one instance per type across
 * contexts, so a dispatch in one scene reaches listeners registered from another. All bindings are
 * made in mapBindings, which the framework calls while the context starts.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using WelbeVel.Modules.Common;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Analysis.Views;
using WelbeVel.Modules.PersistantData.Views;
using WelbeVel.Modules.Main.Config;
using WelbeVel.Modules.Main.Views;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.MainMenu.Controllers;
using WelbeVel.Modules.MainMenu.Views;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.Settings.Views;
using WelbeVel.Modules.IAP.Views;

namespace WelbeVel.Modules.MainMenu.Config
{
    public class MainMenuContext : SignalContext
    {
        public MainMenuContext(MonoBehaviour view) : base(view)
        {
        }

        public MainMenuContext(MonoBehaviour view, ContextStartupFlags flags)
            : base(view, flags)
        {
        }

        protected override void mapBindings()
        {
            Instantiation();

            // A singleton binding hands every injection the same signal instance, so a listener
            // such as RemoveRootMediator's hears dispatches made anywhere else.
            injectionBinder.Bind<ReceivedResultSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SubmitResultSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ReloadMainMenuSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RemoveRootSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EndMiniGameSignal>().ToSingleton().CrossContext();

            // Once() unbinds the start command after its first run, so StartMainMenuCommand runs a
            // single time.
            commandBinder.Bind<StartSignal>().To<StartMainMenuCommand>().Once();
            // Each dispatch of a start signal creates a new command and runs its Execute, so every
            // dispatch triggers another scene load.
            commandBinder.Bind<StartSpaMiniGameSignal>().To<StartSpaMiniGameCommand>();
            commandBinder.Bind<StartManicureMiniGameSignal>().To<StartManicureMiniGameCommand>();
            commandBinder.Bind<StartPedicureMiniGameSignal>().To<StartPedicureMiniGameCommand>();
            commandBinder.Bind<StartHairSalonMiniGameSignal>().To<StartHairSalonMiniGameCommand>();
            commandBinder.Bind<StartMakeupMiniGameSignal>().To<StartMakeupMiniGameCommand>();
            commandBinder.Bind<StartDressupMiniGameSignal>().To<StartDressupMiniGameCommand>();

            // ReceivedResultSignal carries a Result, and the framework injects the dispatched
            // value into ReceiveResultCommand's _result before Execute runs.
            commandBinder.Bind<ReceivedResultSignal>().To<ReceiveResultCommand>();

            // Each mini-game button view gets its own mediator; all but the braiding one dispatch
            // the matching start signal.
            mediationBinder.Bind<SpaMiniGameButtonView>().To<SpaMiniGameButtonMediator>();
            mediationBinder.Bind<ManicureMiniGameButtonView>().To<ManicureMiniGameButtonMediator>();
            mediationBinder.Bind<PedicureMiniGameButtonView>().To<PedicureMiniGameButtonMediator>();
            mediationBinder.Bind<HairSalonMiniGameButtonView>().To<HairSalonMiniGameButtonMediator>();
            mediationBinder.Bind<MakeupMiniGameButtonView>().To<MakeupMiniGameButtonMediator>();
            mediationBinder.Bind<DressupMiniGameButtonView>().To<DressupMiniGameButtonMediator>();
            // The braiding mediator handles its button itself and dispatches nothing;
            // StartBraidingMiniGameSignal has no command binding in this context.
            mediationBinder.Bind<BraidingMiniGameButtonView>().To<BraidingMiniGameButtonMediator>();

            // When a view of a bound type registers with this context, its mediator is added as a
            // component on the view's GameObject and then injected.
            mediationBinder.Bind<ShowBoutiqueView>().To<ShowBoutiqueMediator>();
            mediationBinder.Bind<MiniGameResultView>().To<MiniGameResultMediator>();
            mediationBinder.Bind<ShowSettingsView>().To<ShowSettingsMediator>();
            mediationBinder.Bind<BaseGoldView>().To<BaseGoldMediator>();
            mediationBinder.Bind<ExperienceImageView>().To<ExperienceImageMediator>();
            mediationBinder.Bind<AddCurrencyView>().To<AddCurrencyMediator>();
            mediationBinder.Bind<ChangeOptionView>().To<ChangeOptionMediator>();

            mediationBinder.Bind<ShowHideStoreView>().To<ShowHideStoreMediator>();

            mediationBinder.Bind<StableDoorsView>().To<StableDoorsMediator>();
            mediationBinder.Bind<RandomHorseView>().To<RandomHorseMediator>();
            mediationBinder.Bind<TailHorseView>().To<TailHorseMediator>();
            mediationBinder.Bind<PurchaseButtonView>().To<PurchaseButtonMediator>();
            mediationBinder.Bind<StableControlView>().To<StableControlMediator>();

            // firstContext is the first context created in the run, so analytics mediation is
            // bound only when the main menu loads under another context and the global analytics
            // switch is on.
            if (firstContext != this && Global.AnalyticsModuleEnabled)
                mediationBinder.Bind<SendAnalyticsEventView>().To<SendAnalyticsEventMediator>();
        }

        private void Instantiation()
        {
        }
    }
}
