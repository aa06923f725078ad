using System;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    /// <summary>
    /// An action that a trigger drives through Act. It reports progress (OnProgress) and
    /// completion (OnCompleted), which its mediator and the objective on its object hear.
    /// </summary>
    public class BaseActionView : View
    {
        public event Action<Progress> OnProgress;

        public event Action OnCompleted;

        protected bool _isCompleted;

        public virtual void ResetAction()
        {
            _isCompleted = false;
        }

        /// <summary>
        /// Subclasses act on the trigger state.
        /// </summary>
        public virtual void Act(TriggerState state)
        {
        }

        protected void onAct(Progress progress)
        {
            if (OnProgress != null)
            {
                OnProgress(progress);
            }
        }

        protected void onCompleted()
        {
            if (OnCompleted != null)
            {
                OnCompleted();
            }
        }
    }
}
