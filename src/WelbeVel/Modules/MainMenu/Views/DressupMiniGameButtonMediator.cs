/*
 * Mediator for the dressup view: Register hooks its option clicks and runs Init, and Remove undoes
 * both.
 */
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class DressupMiniGameButtonMediator : BaseMiniGameButtonMediator
    {
        [Inject]
        public DressupMiniGameButtonView _view { get; set; }

        //Signals Dependencies:
        [Inject]
        public StartDressupMiniGameSignal _startDressupMiniGameSignal { get; set; }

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
            // The base dispatches ChangeMiniGameSignal first, so its listeners get the name and
            // option before the start signal loads the Dressup scene.
            base.onClick(i);

            _startDressupMiniGameSignal.Dispatch();
        }
    }
}
