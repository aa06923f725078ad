/*
 * Turns a start-button click into StartGameSignal, using the same PreRegister, OnRegister and
 * OnRemove wiring as the close-button mediator.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Main.Config;

namespace WelbeVel.Modules.Main.Views
{
    public class StartGameButtonMediator : Mediator
    {
        private StartGameButtonView _view;

        [Inject] public StartGameSignal StartGameSignal { get; set; }

        public override void PreRegister()
        {
            // Takes the view from the same GameObject; this must happen before OnRegister, which
            // uses it.
            SetView(GetComponent<StartGameButtonView>());
        }

        public override void OnRegister()
        {
            _view.OnClick += onClick;
            _view.Init();
        }

        public override void OnRemove()
        {
            _view.OnClick -= onClick;
            // Detaches in the reverse order of OnRegister, so the button stops raising clicks
            // after removal.
            _view.CleanUp();
        }

        private void SetView(StartGameButtonView view)
        {
            _view = view;
        }

        #region ViewActions

        private void onClick()
        {
            StartGameSignal.Dispatch();
            // Disable is called only after the dispatch returns.
            _view.Disable();
        }

        #endregion
    }
}
