using System;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.MiniGames.Views;
using WelbeVel.Modules.Objectives.Config;

namespace WelbeVel.Modules.Objectives.Views
{
    /// <summary>
    /// An objective that completes each time the action view on its GameObject completes; the
    /// action is reset when the state above it resets.
    /// </summary>
    public class BaseObjectiveView : View, IObjective
    {
        public event Action<IObjective> OnCompleted;

        private BaseActionView _action;

        private BaseStateView _state;

        internal void Init()
        {
            _action = GetComponent<BaseActionView>();
            _action.OnCompleted += onActionCompleted;

            _state = GetComponentInParent<BaseStateView>();
            if (_state != null)
            {
                _state.OnReset += _action.ResetAction;
            }
        }

        internal void CleanUp()
        {
            _action.OnCompleted -= onActionCompleted;

            if (_state != null)
            {
                _state.OnReset -= _action.ResetAction;
            }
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
