/*
 * Wraps a start-game button: Init hooks the button's click to raise OnClick and CleanUp unhooks
 * it, so the two are called as a pair. Enable and Disable pass through to an ICanvasHandler found
 * on the same GameObject in Awake, and do nothing if there is none.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Main.Views
{
    public class StartGameButtonView : strange.extensions.mediation.impl.View
    {
        [UnityEngine.SerializeField, HeaderAttribute("The Button to start the game")]
        private Button _button;

        public event Action OnClick;

        private ICanvasHandler _canvasHandler;

        private void Awake()
        {
            _canvasHandler = GetComponent<ICanvasHandler>();
        }

        internal void Init()
        {
            if (_button != null)
            {
                _button.onClick.AddListener(onClick);
            }
        }

        internal void CleanUp()
        {
            if (_button != null)
            {
                _button.onClick.RemoveListener(onClick);
            }
        }

        internal void Enable()
        {
            if (_canvasHandler == null) return;
            _canvasHandler.Enable();
        }

        internal void Disable()
        {
            if (_canvasHandler == null) return;
            _canvasHandler.Disable();
        }

        private void onClick()
        {
            // The check is needed because raising an event that has no subscribers would throw.
            if (OnClick != null)
            {
                OnClick();
            }
        }
    }
}
