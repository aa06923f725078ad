// Stand-in for the Unity engine's UnityEngine.Events: UnityEvent, UnityEvent<T>, UnityAction.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> _calls = new List<Delegate>();

        protected void Add(Delegate call)
        {
            _calls.Add(call);
        }

        // Like Unity, removes every registration of that listener.
        protected void Remove(Delegate call)
        {
            _calls.RemoveAll(c => c.Equals(call));
        }

        public void RemoveAllListeners()
        {
            _calls.Clear();
        }

        // Invoke runs over a copy: a listener added during Invoke runs from the next Invoke on.
        protected Delegate[] Snapshot()
        {
            return _calls.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }

        public void Invoke()
        {
            foreach (Delegate call in Snapshot())
            {
                ((UnityAction)call)();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in Snapshot())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }
}
