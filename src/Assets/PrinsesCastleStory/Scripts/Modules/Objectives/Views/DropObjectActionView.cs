using UnityEngine;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Drop object action view.
    /// </summary>
    public class DropObjectActionView : BaseActionView
    {
        /// CONST

        /// VAR

        /// PROPERTIES

        /// METHODS	
        public override void Act (TriggerState state)
        {
            base.Act (state);

            // Only a Start trigger completes the drop; other states are ignored.
            if(state == TriggerState.Start) {
                CompleteAction();
            }
        }

        /// <summary>
        /// Completes the action.
        /// </summary>
        void CompleteAction() {
            onCompleted();
            _isCompleted = true;
        }
    }
}
