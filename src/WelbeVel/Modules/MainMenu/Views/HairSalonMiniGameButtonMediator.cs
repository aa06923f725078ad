/*
 * Mediator for the hair salon view: it subscribes to option clicks and initializes the view on
 * register, and reverses both on remove.
 */
using WelbeVel.Modules.MainMenu.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class HairSalonMiniGameButtonMediator : BaseMiniGameButtonMediator
    {
        [Inject]
        public HairSalonMiniGameButtonView _view { get; set; }

        //Signals Dependencies:
        [Inject]
        public StartHairSalonMiniGameSignal _startHairSalonMiniGameSignal { get; set; }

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
            // The ChangeMiniGameSignal from the base goes out before the start signal, so the
            // chosen option is passed on before the HairSalon scene loads.
            base.onClick(i);

            _startHairSalonMiniGameSignal.Dispatch();
        }
    }
}
