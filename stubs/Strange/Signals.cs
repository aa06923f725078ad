// Replacement of StrangeIoC's signals: typed listener lists, plus the payload hand-off that signal commands use.
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// Unlike StrangeIoC's signals, these have no AddOnce, and payloads stop at two types where
    /// StrangeIoC goes up to four.
    /// </summary>
    public class BaseSignal
    {
        // Listeners of the command binders; they run after the typed listeners of a dispatch.
        internal readonly List<Action<object[]>> commandListeners = new List<Action<object[]>>();

        // The declared payload types, in order.
        internal virtual Type[] PayloadTypes
        {
            get { return Type.EmptyTypes; }
        }

        internal void DispatchToCommands(object[] args)
        {
            foreach (Action<object[]> listener in commandListeners.ToArray())
                listener(args);
        }
    }

    public class Signal : BaseSignal
    {
        private readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action callback)
        {
            if (!listeners.Contains(callback))
                listeners.Add(callback);
        }

        public void RemoveListener(Action callback)
        {
            listeners.Remove(callback);
        }

        public void Dispatch()
        {
            // A copy, so a listener added or removed during the dispatch does not break the loop.
            foreach (Action listener in listeners.ToArray())
                listener();
            DispatchToCommands(new object[0]);
        }
    }

    public class Signal<T> : BaseSignal
    {
        private readonly List<Action<T>> listeners = new List<Action<T>>();

        internal override Type[] PayloadTypes
        {
            get { return new[] { typeof(T) }; }
        }

        public void AddListener(Action<T> callback)
        {
            if (!listeners.Contains(callback))
                listeners.Add(callback);
        }

        public void RemoveListener(Action<T> callback)
        {
            listeners.Remove(callback);
        }

        public void Dispatch(T type1)
        {
            foreach (Action<T> listener in listeners.ToArray())
                listener(type1);
            DispatchToCommands(new object[] { type1 });
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        private readonly List<Action<T, U>> listeners = new List<Action<T, U>>();

        internal override Type[] PayloadTypes
        {
            get { return new[] { typeof(T), typeof(U) }; }
        }

        public void AddListener(Action<T, U> callback)
        {
            if (!listeners.Contains(callback))
                listeners.Add(callback);
        }

        public void RemoveListener(Action<T, U> callback)
        {
            listeners.Remove(callback);
        }

        public void Dispatch(T type1, U type2)
        {
            foreach (Action<T, U> listener in listeners.ToArray())
                listener(type1, type2);
            DispatchToCommands(new object[] { type1, type2 });
        }
    }
}
