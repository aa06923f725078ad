/*
 * Turns drag events from a component on another object into activation: drag start calls Activate
 * and drag stop calls Deactivate. The visible effect comes from subclasses that override those two
 * methods.
 */
using UnityEngine;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    public class ActivateByDragging : BaseActivate
    {
        private IDraggable _draggable;

        [UnityEngine.SerializeField, HeaderAttribute("The Target who is draggable")]
        private GameObject _draggableTarget;

        /// <summary>
        /// Subclasses that override Awake must call this base, or _draggable stays null and
        /// OnEnable subscribes to nothing.
        /// </summary>
        protected virtual void Awake()
        {
            _draggable = _draggableTarget.GetComponent<IDraggable>();
        }

        private void OnEnable()
        {
            if (_draggable == null) return;

            _draggable.OnDragStart += onDragStart;
            _draggable.OnDragStop += onDragStop;
        }

        private void OnDisable()
        {
            if (_draggable == null) return;

            _draggable.OnDragStart -= onDragStart;
            _draggable.OnDragStop -= onDragStop;
        }

        private void onDragStart(GameObject owner)
        {
            Activate();
        }

        private void onDragStop(GameObject owner)
        {
            Deactivate();
        }
    }
}
