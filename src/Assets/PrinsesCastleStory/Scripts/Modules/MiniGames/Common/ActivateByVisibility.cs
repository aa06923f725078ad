/*
 * Ties activation to this component's enabled state: OnEnable calls Activate and OnDisable calls
 * Deactivate, while _target names the object that subclasses act on.
 */
using UnityEngine;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    public class ActivateByVisibility : BaseActivate
    {
        [UnityEngine.SerializeField, HeaderAttribute("Target Wich need to be Activated/Deactivated")]
        protected GameObject _target;

        private void OnEnable()
        {
            Activate();
        }

        private void OnDisable()
        {
            Deactivate();
        }
    }
}
