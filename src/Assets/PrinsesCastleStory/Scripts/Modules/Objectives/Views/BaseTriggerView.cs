using System;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    /// <summary>
    /// A source of trigger states; each one goes to its mediator through OnTrigger.
    /// </summary>
    public class BaseTriggerView : View
    {
        public event Action<TriggerState> OnTrigger;

        public virtual void Trigger(TriggerState state)
        {
            if (OnTrigger != null)
            {
                OnTrigger(state);
            }
        }
    }
}
