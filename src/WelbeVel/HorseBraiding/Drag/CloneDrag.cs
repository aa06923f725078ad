using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// @DESCRIPTION: place in template gameobject. With Target being the clone.

namespace WelbeVel.HorseBraiding.Drag
{
    /// <summary>
    /// Clone drag that clones an target object.
    /// </summary>
    public class CloneDrag : BaseDragReaction
    {
        /// CONST

        /// VAR
        public GameObject _container;

        /// METHODS	
        void Start() {
            // Without a container, the target stays under its own parent in DragReaction.
            if(_container == null) {
                _container = Target.transform.parent.gameObject;
            }
        }

        public override void DragReaction () {
            // The clone takes the target's old parent and place, so the template stays where it
            // was.
            GameObject clone = Instantiate(Target);
            clone.transform.SetParent(Target.transform.parent);
            Target.transform.SetParent(_container.transform);

            clone.transform.position = Target.transform.position;
            clone.transform.rotation = Target.transform.rotation;
            clone.transform.localScale = Target.transform.localScale;
            // Keeps the local x and y and sets z to 0.
            Target.transform.localPosition = new Vector3(Target.transform.localPosition.x, Target.transform.localPosition.y, 0) ;
        }

    }
}
