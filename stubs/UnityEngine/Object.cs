// Stand-in for the Unity engine's Object: names, destroyed-equals-null, Instantiate, Destroy and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;

        internal string m_Name = "";
        internal bool m_Destroyed;
        readonly int m_InstanceId = ++s_NextId;

        // A component shares its GameObject's name, as in Unity.
        public string name
        {
            get
            {
                Component c = this as Component;
                return (object)c != null && (object)c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name;
            }
            set
            {
                Component c = this as Component;
                if ((object)c != null && (object)c.m_GameObject != null)
                {
                    c.m_GameObject.m_Name = value;
                }
                else
                {
                    m_Name = value;
                }
            }
        }

        public int GetInstanceID() { return m_InstanceId; }

        public override int GetHashCode() { return m_InstanceId; }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
            {
                return false;
            }
            return this == (Object)other;
        }

        public override string ToString() { return m_Destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNull(x);
            bool yNull = IsNull(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null); }

        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent); }

        // Inside Engine.Step the object goes at the end of the frame, else at once.
        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.DestroyNow(obj);
            }
        }

        [Obsolete("use Object.Destroy instead.")]
        public static void DestroyObject(Object obj) { Engine.Destroy(obj, 0f); }

        // There are no scene unloads here; the object is only recorded.
        public static void DontDestroyOnLoad(Object target)
        {
            // Any live object is recorded here, with no check that it is a root GameObject or a
            // component on one, which Unity requires.
            if (!IsNull(target))
            {
                Engine.s_DontDestroy.Add(target);
            }
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object o in Engine.AllObjects(typeof(T)))
            {
                found.Add((T)o);
            }
            return found.ToArray();
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Engine.AllObjects(type))
            {
                return o;
            }
            return null;
        }

        public static Object[] FindObjectsOfType(Type type) { return new List<Object>(Engine.AllObjects(type)).ToArray(); }
    }
}
