/*
 * Shared mediator logic for the mini-game option buttons. It finds the StartMiniGameButtonView on
 * its GameObject and forwards the view's screen-opened event as PassMiniGameNameSignal and option
 * choices as ChangeMiniGameSignal. Subclasses get Register and Remove hooks that run after the
 * base subscribes and unsubscribes.
 */
using WelbeVel.Modules.Common.Config;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Data.Entities;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class BaseMiniGameButtonMediator : Mediator
    {
        [Inject]
        public PassMiniGameNameSignal _passMiniGameName { get; set; }

        [Inject]
        public ChangeMiniGameSignal _changeMiniGame { get; set; }

        private StartMiniGameButtonView _baseView;

        public override void PreRegister()
        {
            base.PreRegister();
            // PreRegister runs before OnRegister, so _baseView is ready when OnRegister subscribes
            // to it.
            _baseView = GetComponent<StartMiniGameButtonView>();
        }

        public override void OnRegister()
        {
            base.OnRegister();
            _baseView.OnMiniGameChanged += MiniGameChanged;

            Register();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            _baseView.OnMiniGameChanged -= MiniGameChanged;

            Remove();
        }

        protected virtual void Register()
        {

        }

        protected virtual void Remove()
        {

        }

        protected virtual void onClick(int i)
        {
            // The view raises OnClick only for the current screen, so CurrentMiniGame is this
            // button's mini-game; option index 0 is Option1.
            _changeMiniGame.Dispatch((MiniGameName)StartMiniGameButtonView.CurrentMiniGame, (OptionType)i);
        }

        private void MiniGameChanged(MiniGameType miniGameType)
        {
            // An enum-to-enum cast maps by numeric value, so MiniGameType and MiniGameName members
            // must share the same numbers.
            _passMiniGameName.Dispatch((MiniGameName)miniGameType);
        }
    }
}
