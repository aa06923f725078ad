/*
 * Mediator for the makeup view: Register subscribes to option clicks and calls Init, and Remove
 * unsubscribes and calls CleanUp.
 */
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class MakeupMiniGameButtonMediator : BaseMiniGameButtonMediator
    {
        [Inject]
        public MakeupMiniGameButtonView _view { get; set; }

        //Signals Dependencies:
        [Inject]
        public StartMakeupMiniGameSignal _startMakeupMiniGameSignal { get; set; }

        protected override void Register()
        {
            _view.OnClick += onClick;
            _view.Init();
        }

        protected override void Remove()
        {
            _view.OnClick -= onClick;
            _view.CleanUp();
        }

        protected override void onClick(int i)
        {
            // Runs the base first so ChangeMiniGameSignal carries the picked option before the
            // start signal triggers the Makeup scene load.
            base.onClick(i);

            _startMakeupMiniGameSignal.Dispatch();
        }
    }
}
