/*
 * Runs one mini-game's option screen. The start button records this view's type in the static
 * CurrentMiniGame, raises OnMiniGameChanged and shows the canvas group; an option button then
 * raises OnClick with its index and hides the screen, and the close button only hides it. Init
 * must run before CleanUp, which reads the listener array Init builds. Because CurrentMiniGame is
 * shared by all instances, opening another button's screen cancels a pending choice here.
 */
using System;
using UnityEngine;
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class StartMiniGameButtonView : View
    {
        /// <summary>
        /// Static, so a single value is shared by every button view and kept across scene loads in
        /// the same run.
        /// </summary>
        public static MiniGameType CurrentMiniGame;

        /// <summary>
        /// Set when this view's screen opens and cleared after any option tap, so at most one
        /// choice is raised per opening.
        /// </summary>
        [UnityEngine.SerializeField]
        private bool _isClicked;

        [UnityEngine.SerializeField]
        private MiniGameType _miniGameType;

        public event Action<MiniGameType> OnMiniGameChanged;

        public event Action<int> OnClick;

        [UnityEngine.SerializeField, HeaderAttribute("The button for start a MiniGame")]
        private Button _startButton;

        [UnityEngine.SerializeField, HeaderAttribute("The button for close the option screen")]
        private Button _closeButton;

        [UnityEngine.SerializeField, HeaderAttribute("The option buttons")]
        private Button[] _optionButtons;

        [UnityEngine.SerializeField, HeaderAttribute("The CanvasGroup with the option screen")]
        private CanvasGroup _canvas;

        [UnityEngine.SerializeField, HeaderAttribute("Temp! remove this when database is done!")]
        private Sprite[] _images;

        /// <summary>
        /// Holds one delegate per option button at the same index; it is null until Init runs.
        /// </summary>
        private UnityEngine.Events.UnityAction[] _optionListeners;

        internal virtual void Init()
        {
            _startButton.onClick.AddListener(onClickOptionsScreen);
            _closeButton.onClick.AddListener(onClose);

            _optionListeners = new UnityEngine.Events.UnityAction[_optionButtons.Length];
            for (int i = 0; i < _optionButtons.Length; i++)
            {
                // Copy the index so each lambda captures its own value instead of the final loop
                // value; the lambda is kept so CleanUp removes this same listener.
                int index = i;
                _optionListeners[i] = () => onClick(index);
                _optionButtons[i].onClick.AddListener(_optionListeners[i]);
            }
        }

        internal virtual void CleanUp()
        {
            _startButton.onClick.RemoveListener(onClickOptionsScreen);
            _closeButton.onClick.RemoveListener(onClose);

            for (int i = 0; i < _optionButtons.Length; i++)
            {
                _optionButtons[i].onClick.RemoveListener(_optionListeners[i]);
            }
        }

        protected virtual void onClick(int i)
        {
            // Example: Spa's screen opens, then Makeup's start button sets CurrentMiniGame to
            // Makeup; a tap on a Spa option now finds a mismatch, clears _isClicked and raises
            // nothing.
            if (!CurrentMiniGame.Equals(_miniGameType))
                _isClicked = false;

            if (_isClicked)
            {
                if (OnClick != null)
                    OnClick(i);

                onClose();
            }
            // Cleared even after raising, so a second choice needs the start button pressed again.
            _isClicked = false;
        }

        protected virtual void onClickOptionsScreen()
        {
            // Set before the event is raised, so listeners that read CurrentMiniGame see this
            // view's type.
            CurrentMiniGame = _miniGameType;
            MiniGameChanged(_miniGameType);

            _isClicked = true;
            CheckIndex();
            SwitchCanvasState(true);
        }

        protected virtual void onClose()
        {
            SwitchCanvasState(false);
        }

        protected virtual void SwitchCanvasState(bool state)
        {
            _canvas.alpha = state ? 1: 0;
            _canvas.blocksRaycasts = state;
            _canvas.interactable = state;
        }

        public void Close()
        {
            onClose();
        }

        private void CheckIndex()
        {
            for (int i = 0; i < _optionButtons.Length; i++)
            {
                if (i == 0) SwitchImage(0);
            }
        }

        private void SwitchImage(int index)
        {
            // _images needs an entry at the same index as the option button.
            _optionButtons[index].image.sprite = _images[index];
        }

        private void MiniGameChanged(MiniGameType miniGameType)
        {
            if (OnMiniGameChanged != null)
                OnMiniGameChanged(miniGameType);
        }
    }
}
