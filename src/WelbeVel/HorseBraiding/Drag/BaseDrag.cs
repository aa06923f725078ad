/*
 * Receives pointer drag events and passes each phase to an optional reaction component. Awake
 * points every assigned reaction at this GameObject, so reactions act on the dragged object. The
 * begin reaction can be limited to the first drag: after a drag ends with
 * _deactivateBeginDragOnEnd set, later drags skip it, while the drag and end reactions still run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using WelbeVel.HorseBraiding.Drag;

namespace WelbeVel.HorseBraiding.Drag
{
    /// <summary>
    /// Base drag.
    /// </summary>
    public class BaseDrag : MonoBehaviour , IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        /// CONST

        /// VAR
        public BaseDragReaction _startDragReaction;
        public BaseDragReaction _dragReaction;
        public BaseDragReaction _endDragReaction;

        /// <summary>
        /// m_active is never set back to true in this class, so once cleared, the begin reaction
        /// stays off for the object's lifetime.
        /// </summary>
        public bool _deactivateBeginDragOnEnd = true;

        bool m_active = true;

        /// METHODS	
        void Awake() {
            if(_startDragReaction != null) {
                _startDragReaction.Target = this.gameObject;
            }
            if(_dragReaction != null) {
                _dragReaction.Target = this.gameObject;
            }
            if(_endDragReaction != null) {
                _endDragReaction.Target = this.gameObject;
            }
        }
    
        /// EVENTS
        public void OnBeginDrag (PointerEventData eventData)
        {
            if (_startDragReaction != null && m_active) {
                _startDragReaction.DragReaction();
            }
        }

        public void OnDrag (PointerEventData eventData)
        {
            if(_dragReaction != null) {
                _dragReaction.DragReaction();
            }
        }

        public void OnEndDrag (PointerEventData eventData)
        {
            if(_endDragReaction != null) {
                _endDragReaction.DragReaction();
            }

            if(_deactivateBeginDragOnEnd) {
                m_active = false;
            }
        }
    }
}
