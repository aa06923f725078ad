using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    /// <summary>
    /// Raises OnDragStart and OnDragStop from the event system's begin and end drag on this object.
    /// </summary>
    public class Draggable : MonoBehaviour, IDraggable, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public event Action<GameObject> OnDragStart;
        public event Action<GameObject> OnDragStop;

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (OnDragStart != null)
            {
                OnDragStart(gameObject);
            }
        }

        // Unity sends begin and end drag only to objects that also handle drag; moving is left to
        // other components.
        public void OnDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (OnDragStop != null)
            {
                OnDragStop(gameObject);
            }
        }
    }
}
