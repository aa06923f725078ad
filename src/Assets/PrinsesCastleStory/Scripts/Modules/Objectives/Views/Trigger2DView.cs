/*
 * Relays each trigger state raised by a BaseTriggerHelper into the base trigger view; Init
 * subscribes and CleanUp removes the same handler, and Helper must be assigned before Init.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;
using Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Trigger 2D view.
    /// </summary>
    public class Trigger2DView : BaseTriggerView
    {
        /// CONST

        /// VAR
        public BaseTriggerHelper Helper;

        /// METHODS	
        internal void Init() {
            Helper.OnTrigger += Trigger;
        }

        internal void CleanUp() {
            Helper.OnTrigger -= Trigger;
        }

        public override void Trigger (TriggerState state)
        {
            base.Trigger (state);
        }

    }
}
