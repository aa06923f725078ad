/*
 * Opens the braiding canvas group when its button is clicked and stores the serialized horse's
 * HorseBase as the current horse through Persistance.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.SaveLoad;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class BraidingMiniGameButtonView : View
    {
        [UnityEngine.SerializeField]
        private CanvasGroup _canvas;

        [UnityEngine.SerializeField]
        private Button _button;

        [UnityEngine.SerializeField]
        private HorsePrefab _horse;

        public Button GetButton()
        {
            return _button;
        }

        internal void OnClick()
        {
            SwitchCanvasState(true);
            Persistance.SetCurrentHorse(_horse.HorseBase);
        }

        protected virtual void SwitchCanvasState(bool state)
        {
            // Alpha, raycast blocking and interactivity change together, so a hidden screen
            // neither shows nor catches touches.
            _canvas.alpha = state ? 1 : 0;
            _canvas.blocksRaycasts = state;
            _canvas.interactable = state;
        }
    }
}
