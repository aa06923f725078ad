/*
 * Turns clicks on any of its buttons into a Start trigger; no button ever sends Stop.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Trigger button view.
    /// </summary>
    public class TriggerButtonView : BaseTriggerView
    {
        /// CONST

        /// VAR
        public Button[] helpers;

        /// METHODS	
        internal void Init() {
           foreach(Button helper in helpers) {
                // The parameterless overload is the one passed, as onClick listeners take no
                // arguments.
                helper.onClick.AddListener(Trigger);
           }
        }

        internal void CleanUp() {
            foreach(Button helper in helpers) {
                // Removes by the same method on the same instance, matching what Init added.
                helper.onClick.RemoveListener(Trigger);
            }
        }

        public void Trigger() {
            Trigger(TriggerState.Start);
        }

        public override void Trigger (TriggerState state)
        {
            base.Trigger (state);
        }

    }
}
