/*
 * Sets the assigned object's active state to _activate when notified, which defaults to switching
 * the object on.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives
{
    public class ActivateOnObjectiveComplete : NotifyedObject
    {
        public GameObject _activateObject;
        public bool _activate = true;

        override protected void onNotify()
        {
            _activateObject.SetActive(_activate);
        }
    }
}
