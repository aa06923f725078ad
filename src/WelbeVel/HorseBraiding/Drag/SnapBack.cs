using UnityEngine;

/// @DESCRIPTION: resets target back to original position on release.

namespace WelbeVel.HorseBraiding.Drag
{
    /// <summary>
    /// Resets target back to original position on release.
    /// </summary>
    public class SnapBack : BaseDragReaction
    {
        /// VAR
        Vector3 m_startPosition;

        /// METHODS	
        void Start() {
            Debug.Log("Target" + Target);
            // Read in Start, after BaseDrag.Awake has set Target.
            m_startPosition = Target.transform.position;
        }

        public override void DragReaction () {
            Target.transform.position = m_startPosition;
        }
    }
}
