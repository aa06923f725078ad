/*
 * Connects the braiding view's button to the view's own OnClick: the listener is added on register
 * and removed on remove, and no signal is dispatched.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class BraidingMiniGameButtonMediator : Mediator
    {
        [Inject]
        public BraidingMiniGameButtonView _view { get; set; }

        public override void OnRegister()
        {
            _view.GetButton().onClick.AddListener(OnClick);
        }
        public override void OnRemove()
        {
            _view.GetButton().onClick.RemoveListener(OnClick);
        }

        public void OnClick()
        {
            _view.OnClick();
        }
    }
}
