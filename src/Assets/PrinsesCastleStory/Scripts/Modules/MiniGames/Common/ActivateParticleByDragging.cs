/*
 * Plays a particle system while the linked draggable is being dragged and stops it when the drag
 * ends. An unset _particleSystem makes both calls do nothing, and the base activation flag is left
 * untouched.
 */
using UnityEngine;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    public class ActivateParticleByDragging : ActivateByDragging
    {
        [UnityEngine.SerializeField, HeaderAttribute("Particle System")]
        private ParticleSystem _particleSystem;

        protected override void Activate()
        {
            if (_particleSystem != null)
            {
                _particleSystem.Play();
            }
        }

        protected override void Deactivate()
        {
            if (_particleSystem != null)
            {
                _particleSystem.Stop();
            }
        }
    }
}
