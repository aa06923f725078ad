/*
 * Shows the Image on this GameObject only while it is pressed. A press sets the base flag to true
 * and enables the Image, and a release disables it; with no Image, only the flag changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    public class ActivateImageByTouch : ActivateByTouch
    {
        private Image _image;

        private void Awake()
        {
            _image = GetComponent<Image>();
        }

        protected override void SetActivationState(bool state)
        {
            base.SetActivationState(state);

            if (_image != null)
            {
                _image.enabled = state;
            }
        }

        protected override void Activate()
        {
            SetActivationState(true);
        }

        protected override void Deactivate()
        {
            SetActivationState(false);
        }
    }
}
