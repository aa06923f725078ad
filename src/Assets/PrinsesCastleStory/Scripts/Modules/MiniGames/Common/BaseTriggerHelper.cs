using System;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    /// <summary>
    /// A 2D trigger source: Start when a collider enters this object's trigger, Stop when it leaves.
    /// </summary>
    public class BaseTriggerHelper : MonoBehaviour
    {
        public event Action<TriggerState> OnTrigger;

        private void OnTriggerEnter2D(Collider2D other)
        {
            Trigger(TriggerState.Start);
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            Trigger(TriggerState.Stop);
        }

        private void Trigger(TriggerState state)
        {
            if (OnTrigger != null)
            {
                OnTrigger(state);
            }
        }
    }
}
