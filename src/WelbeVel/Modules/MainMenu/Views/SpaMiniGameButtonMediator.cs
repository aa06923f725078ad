/*
 * Mediator for the spa view: option clicks are subscribed and Init called on register, and both
 * are reversed on remove.
 */
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class SpaMiniGameButtonMediator : BaseMiniGameButtonMediator
    {
        [Inject]
        public SpaMiniGameButtonView _view { get; set; }

        //Signals Dependencies:
        [Inject]
        public StartSpaMiniGameSignal _startSpaMiniGameSignal { get; set; }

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
            // The base dispatches ChangeMiniGameSignal first, so its listeners receive the spa
            // name and option before the start signal loads the scene.
            base.onClick(i);

            _startSpaMiniGameSignal.Dispatch();
        }
    }
}
