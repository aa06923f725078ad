/*
 * Completes a button action on a Start trigger, reporting full progress and completion in one
 * call.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    public class ButtonActionView : BaseActionView {
        public override void ResetAction () {
            base.ResetAction();
        }

        public override void Act (TriggerState state) {
            base.Act(state);
            /// dirty.
            if(state == TriggerState.Start) {
                // Set before the callbacks, so _isCompleted is already true while onAct and
                // onCompleted run.
                _isCompleted = true;
                onAct(new Progress(0, 1, 1));
                onCompleted();
            }
        }

    }
}
