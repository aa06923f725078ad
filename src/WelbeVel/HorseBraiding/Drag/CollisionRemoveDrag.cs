/*
 * Destroys the target when a drag ends outside one chosen collider. Trigger enter and exit events
 * track whether this object overlaps _colliderTarget; other colliders are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// @DESCRIPTION: removes when released outside of target collider.

namespace WelbeVel.HorseBraiding.Drag
{
    /// <summary>
    /// Detects collision between drag release.
    /// </summary>
    [RequireComponent(typeof(Collider2D))]
    public class CollisionRemoveDrag : BaseDragReaction
    {
        /// CONST

        /// VAR
        public bool _activateInCollider;
        public Collider2D _colliderTarget;

        /// <summary>
        /// Starts false, so a release before any trigger enter with _colliderTarget destroys the
        /// target.
        /// </summary>
        bool m_inCollider;

        /// METHODS	
        void OnTriggerEnter2D (Collider2D other) {
            if(CheckCollision(other)) {
                m_inCollider = true;
            }
        }
    
        void OnTriggerExit2D (Collider2D other) {
            if(CheckCollision(other)) {
                m_inCollider = false;
            }
        }
    
        bool CheckCollision(Collider2D other) {
            if(other == _colliderTarget) {
                return true;
            }
            return false;
        }

        public override void DragReaction () {
            if(!m_inCollider) {
                // Target is the object the owning BaseDrag assigned; if this component sits on it,
                // the reaction goes with it.
                Destroy(Target);
            }
        }
    }
}
