using System;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    /// <summary>
    /// An objective that completes each time the action view on its GameObject completes.
    /// </summary>
    public class BaseObjectiveView : View, IObjective
    {
        public event Action<IObjective> OnCompleted;

        private BaseActionView _action;

        internal void Init()
        {
            _action = GetComponent<BaseActionView>();
            _action.OnCompleted += onActionCompleted;
        }

        internal void CleanUp()
        {
            _action.OnCompleted -= onActionCompleted;
        }

        private void onActionCompleted()
        {
            if (OnCompleted != null)
            {
                OnCompleted(this);
            }
        }
    }
}
