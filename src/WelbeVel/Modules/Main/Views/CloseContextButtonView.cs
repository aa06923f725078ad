/*
 * Relays a UI button's clicks as a plain OnClick event once Init has attached the listener.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using UnityEngine.UI;
using System;

namespace WelbeVel.Modules.Main.Views
{
    public class CloseContextButtonView : View
    {
        [SerializeField]
        [Header("Close Module Button")]
        private Button _button;

        public event Action OnClick;

        /// <summary>
        /// Each call adds another listener, so every Init needs one matching CleanUp.
        /// </summary>
        internal void Init()
        {
            _button.onClick.AddListener(onClick);
        }

        internal void CleanUp()
        {
            _button.onClick.RemoveListener(onClick);
        }

        private void onClick()
        {
            // Clicks are ignored when there is no subscriber.
            if( OnClick != null )
            {
                OnClick();
            }
        }
    }
}
