/*
 * Mediator for the manicure view: its option clicks are hooked and the view initialized on
 * register, and both are undone on remove.
 */
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class ManicureMiniGameButtonMediator : BaseMiniGameButtonMediator
    {
        [Inject]
        public ManicureMiniGameButtonView _view { get; set; }

        //Signals Dependencies:
        [Inject]
        public StartManicureMiniGameSignal _startManicureMiniGameSignal { get; set; }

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
            // The base call dispatches the mini-game name and option index before the start
            // signal, so listeners see them before the Manicure scene loads.
            base.onClick(i);

            _startManicureMiniGameSignal.Dispatch();
        }
    }
}
