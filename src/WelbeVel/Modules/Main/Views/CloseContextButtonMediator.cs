/*
 * Turns a close-button click into RemoveRootSignal: PreRegister takes the view from the same
 * GameObject, OnRegister subscribes and wires the button, and OnRemove undoes both.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Main.Config;

namespace WelbeVel.Modules.Main.Views
{
    public class CloseContextButtonMediator : Mediator
    {
        private CloseContextButtonView _view;

        [Inject] public RemoveRootSignal RemoveRootSignal { get; set; }

        public override void PreRegister()
        {
            // Must run before OnRegister, which uses _view.
            SetView(GetComponent<CloseContextButtonView>());
        }

        public override void OnRegister()
        {
            // Paired with the unsubscribe and CleanUp in OnRemove; registering twice without a
            // removal would add a second handler.
            _view.OnClick += onClick;
            _view.Init();
        }

        public override void OnRemove()
        {
            _view.OnClick -= onClick;
            _view.CleanUp();
        }

        private void SetView(CloseContextButtonView view)
        {
            _view = view;
        }

        #region ViewActions

        private void onClick()
        {
            RemoveRootSignal.Dispatch();
        }

        #endregion
    }
}
