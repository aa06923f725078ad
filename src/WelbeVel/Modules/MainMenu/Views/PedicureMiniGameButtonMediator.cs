/*
 * Mediator for the pedicure view: Register wires option clicks and runs Init, and Remove unwires
 * them and runs CleanUp.
 */
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class PedicureMiniGameButtonMediator : BaseMiniGameButtonMediator
    {
        [Inject]
        public PedicureMiniGameButtonView _view { get; set; }

        //Signals Dependencies:
        [Inject]
        public StartPedicureMiniGameSignal _startPedicureMiniGameSignal { get; set; }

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
            // ChangeMiniGameSignal from the base is dispatched ahead of the start signal, so the
            // option reaches its listeners before the Pedicure scene loads.
            base.onClick(i);

            _startPedicureMiniGameSignal.Dispatch();
        }
    }
}
