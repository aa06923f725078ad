using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// @DESCRIPTION: place in target gameobject. CloneDrag on template, other on clone.

namespace WelbeVel.HorseBraiding.Drag
{
    /// <summary>
    /// Base drag reactions that can be instantiate as child objects with a specified target.
    /// </summary>
    public class BaseDragReaction : MonoBehaviour
    {
        /// CONST

        /// VAR
        GameObject m_target;
        /// PROPERTIES
        public GameObject Target {
            // Set by BaseDrag in Awake to the dragged object; reactions act on it.
            get { return m_target; }
            set { m_target = value; }
        }

        /// METHODS	
        public virtual void DragReaction() {
        }
    }
}
