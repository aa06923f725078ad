/*
 * Base for the activation components. Activate and Deactivate do nothing here, and
 * SetActivationState records the state for overrides that extend it.
 */
using UnityEngine;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    public class BaseActivate : MonoBehaviour
    {
        private bool _isActivated;

        protected virtual void SetActivationState(bool state)
        {
            _isActivated = state;
        }

        protected virtual void Activate()
        {

        }

        protected virtual void Deactivate()
        {

        }
    }
}
