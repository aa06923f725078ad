/*
 * Shows the Image on _target only while this component is enabled. Unity runs Awake before the
 * first OnEnable, so _image is looked up before the first Activate enables it; with no Image on
 * _target, only the base flag changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    public class ActivateImageByVisibility : ActivateByVisibility
    {
        private Image _image;

        private void Awake()
        {
            _image = _target.GetComponent<Image>();
        }

        protected override void Activate()
        {
            SetActivationState(true);
        }

        protected override void Deactivate()
        {
            SetActivationState(false);
        }

        protected override void SetActivationState(bool state)
        {
            base.SetActivationState(state);

            if (_image != null)
            {
                _image.enabled = state;
            }
        }
    }
}
