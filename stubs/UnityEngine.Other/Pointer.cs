// Stand-in for the Unity engine's event system input: the host's pointer, delivering events to handlers.
using System;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Host side: a pointer acting on a GameObject, as the event system would after a raycast hit it.
    /// Nothing is delivered when the object is inactive in the hierarchy or a CanvasGroup on it or a
    /// parent has blocksRaycasts off. Click/Down/Up and the drag events go, like Unity's
    /// ExecuteHierarchy, to the first object from the target upwards that has a handler (every enabled
    /// handler component on it); Enter/Exit go to the target and each of its parents. Returns whether
    /// any handler received it.
    /// </summary>
    public static class Pointer
    {
        static Vector2 _press;
        static Vector2 _last;

        public static bool Click(GameObject target) { return Bubble<IPointerClickHandler>(target, Here(), h => h.OnPointerClick); }
        public static bool Down(GameObject target) { return Bubble<IPointerDownHandler>(target, Here(), h => h.OnPointerDown); }
        public static bool Up(GameObject target) { return Bubble<IPointerUpHandler>(target, Here(), h => h.OnPointerUp); }
        public static bool Enter(GameObject target) { return Each<IPointerEnterHandler>(target, Here(), h => h.OnPointerEnter); }
        public static bool Exit(GameObject target) { return Each<IPointerExitHandler>(target, Here(), h => h.OnPointerExit); }

        public static bool BeginDrag(GameObject target, Vector2 position)
        {
            _press = position;
            _last = position;
            return Bubble<IBeginDragHandler>(target, Data(position), h => h.OnBeginDrag);
        }

        public static bool Drag(GameObject target, Vector2 position)
        {
            return Bubble<IDragHandler>(target, Data(position), h => h.OnDrag);
        }

        public static bool EndDrag(GameObject target, Vector2 position)
        {
            return Bubble<IEndDragHandler>(target, Data(position), h => h.OnEndDrag);
        }

        // A click or hover happens where the mouse is.
        static PointerEventData Here()
        {
            PointerEventData data = new PointerEventData();
            data.position = Input.mousePosition;
            data.pressPosition = data.position;
            return data;
        }

        // The mouse follows a drag, so code reading Input.mousePosition sees it too.
        static PointerEventData Data(Vector2 position)
        {
            PointerEventData data = new PointerEventData();
            data.position = position;
            data.pressPosition = _press;
            data.delta = position - _last;
            _last = position;
            Input.mousePosition = new Vector3(position.x, position.y, 0f);
            return data;
        }

        static bool Hittable(GameObject target)
        {
            if (target == null || !target.activeInHierarchy)
            {
                return false;
            }
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (!group.blocksRaycasts)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        static bool Bubble<T>(GameObject target, PointerEventData data, Func<T, Action<PointerEventData>> call) where T : class
        {
            if (!Hittable(target))
            {
                return false;
            }
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                if (Send(t.gameObject, data, call))
                {
                    return true;
                }
            }
            return false;
        }

        static bool Each<T>(GameObject target, PointerEventData data, Func<T, Action<PointerEventData>> call) where T : class
        {
            if (!Hittable(target))
            {
                return false;
            }
            bool any = false;
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                any |= Send(t.gameObject, data, call);
            }
            return any;
        }

        // Every enabled component on the object that implements the handler.
        static bool Send<T>(GameObject go, PointerEventData data, Func<T, Action<PointerEventData>> call) where T : class
        {
            bool any = false;
            foreach (T handler in go.GetComponents<T>())
            {
                Behaviour behaviour = handler as Behaviour;
                if (behaviour != null && !behaviour.enabled)
                {
                    continue;
                }
                call(handler)(data);
                any = true;
            }
            return any;
        }
    }
}
