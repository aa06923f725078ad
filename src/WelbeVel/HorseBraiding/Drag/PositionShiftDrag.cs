using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace WelbeVel.HorseBraiding.Drag
{
    /// <summary>
    /// Switches the position of the target based on drag position.
    /// </summary>
    public class PositionShiftDrag : BaseDragReaction
    {
        /// CONST

        /// VAR
        public bool _inFront = true;

        /// METHODS	
        public override void DragReaction () {
            if(_inFront) {
                // Moving to last sibling draws the target above its siblings in UI ordering.
                Target.transform.SetAsLastSibling();
            }
            Target.transform.position  = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            // Flattens local z to 0 so the object stays in the canvas plane.
            Target.transform.localPosition = new Vector3(Target.transform.localPosition.x, Target.transform.localPosition.y, 0);
        }
    }
}
