// Stand-in for the Unity engine's GameObject: a named, tagged, activatable holder of components in a Transform hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        // A prefab asset (Engine.Prefab) or a clone being built: not in the scene, gets no messages.
        internal bool m_Asset;

        /// <summary>
        /// Any string is kept as the tag here; Unity rejects a tag that is not defined in its tag
        /// list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept as the layer here; Unity accepts only layers 0 to 31 and logs an error
        /// for others.
        /// </summary>
        public int layer { get; set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, false)
        {
            foreach (Type type in components)
            {
                if (type != typeof(Transform) && type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        internal GameObject(string name, bool rect, bool asset)
        {
            m_Name = name;
            m_Asset = asset;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.s_GameObjects.Add(this);
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        // Active itself and through all its parents, and in the scene (not a prefab asset).
        public bool activeInHierarchy { get { return !m_Destroyed && ActiveChain() && !m_Transform.root.m_GameObject.m_Asset; } }

        // activeSelf along the parent chain, ignoring whether the root is an asset.
        internal bool ActiveChain()
        {
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.m_ActiveSelf)
                {
                    return false;
                }
            }
            return true;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            Engine.RefreshTree(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // Honours RequireComponent and DisallowMultipleComponent; Awake and OnEnable run at once when active.
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return null;
            }
            if (componentType == typeof(RectTransform))
            {
                return m_Transform as RectTransform ?? SwapToRect();
            }
            for (Type t = componentType; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                if (t.IsDefined(typeof(DisallowMultipleComponent), false) && GetComponent(t) != null)
                {
                    Debug.LogWarning("Can't add component '" + componentType.Name + "' to " + m_Name + " because it doesn't allow multiple instances of the same type.");
                    return null;
                }
            }
            foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (needed != null && GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.m_GameObject = this;
            // Unity's serializer never leaves a serialized UnityEvent field null.
            for (Type t = componentType; t != null; t = t.BaseType)
            {
                foreach (System.Reflection.FieldInfo field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    if (typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.GetValue(component) == null
                        && (field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
                    {
                        field.SetValue(component, Activator.CreateInstance(field.FieldType));
                    }
                }
            }
            m_Components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if ((object)behaviour != null)
            {
                Engine.Refresh(behaviour);
            }
            return component;
        }

        // Unity turns the Transform into a RectTransform when a UI component needs one.
        RectTransform SwapToRect()
        {
            Transform old = m_Transform;
            RectTransform rect = new RectTransform();
            rect.m_GameObject = this;
            rect.m_LocalPosition = old.m_LocalPosition;
            rect.m_LocalRotation = old.m_LocalRotation;
            rect.m_LocalScale = old.m_LocalScale;
            rect.m_Parent = old.m_Parent;
            if ((object)old.m_Parent != null)
            {
                old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rect;
            }
            foreach (Transform child in old.m_Children)
            {
                child.m_Parent = rect;
                rect.m_Children.Add(child);
            }
            m_Components[m_Components.IndexOf(old)] = rect;
            m_Transform = rect;
            old.m_Destroyed = true;
            return rect;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            Collect(found, false);
            return found.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        // Depth first, this object first; only active objects unless includeInactive.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, true, includeInactive);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                if (t.m_GameObject.ActiveChain())
                {
                    T found = t.m_GameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        void Collect<T>(List<T> found, bool children, bool includeInactive = true)
        {
            if (!includeInactive && !ActiveChain())
            {
                return;
            }
            foreach (Component c in m_Components)
            {
                if (c is T item)
                {
                    found.Add(item);
                }
            }
            if (children)
            {
                foreach (Transform child in m_Transform.m_Children.ToArray())
                {
                    child.m_GameObject.Collect(found, true, includeInactive);
                }
            }
        }
    }
}
