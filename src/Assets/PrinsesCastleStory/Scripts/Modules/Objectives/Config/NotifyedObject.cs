using UnityEngine;

namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// Runs onNotify when the objective on its GameObject completes.
    /// </summary>
    public abstract class NotifyedObject : MonoBehaviour
    {
        private IObjective _objective;

        // Start, not Awake: the objective may be added to the object after this component.
        private void Start()
        {
            _objective = GetComponent<IObjective>();
            if (_objective != null)
            {
                _objective.OnCompleted += onObjectiveCompleted;
            }
        }

        private void OnDestroy()
        {
            if (_objective != null)
            {
                _objective.OnCompleted -= onObjectiveCompleted;
            }
        }

        private void onObjectiveCompleted(IObjective objective)
        {
            onNotify();
        }

        protected virtual void onNotify()
        {
        }
    }
}
