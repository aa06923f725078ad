// Stand-in for the Unity engine's Instantiate: copies an object the way its serializer does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// A clone is built with its constructor (so fields the serializer skips keep their initial
    /// values, as in Unity) and then gets the serialized fields of the original: public or
    /// [SerializeField] fields, not static, readonly or [NonSerialized]; fields declared by the
    /// engine's own components (namespace UnityEngine) are all copied. Object references into the
    /// original's hierarchy point at the clone's counterparts; arrays and lists are new; [Serializable]
    /// classes are copied deep (fresh instance, its serialized fields); other classes, interfaces
    /// and delegates are not copied.
    /// </summary>
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Transform parent)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Component component = original as Component;
            GameObject source = (object)component != null ? component.m_GameObject : original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            if ((object)source == null)
            {
                Object copy = (Object)Create(original.GetType());
                CopyFields(original, copy, map, 0);
                copy.m_Name = original.m_Name + "(Clone)";
                if (copy is ScriptableObject)
                {
                    Engine.Call(copy, "Awake");
                    Engine.Call(copy, "OnEnable");
                }
                return copy;
            }

            GameObject root = Build(source, map);
            root.m_Asset = true;
            foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (pair.Key is Transform from)
                {
                    Transform to = (Transform)pair.Value;
                    to.m_LocalPosition = from.m_LocalPosition;
                    to.m_LocalRotation = from.m_LocalRotation;
                    to.m_LocalScale = from.m_LocalScale;
                }
                else if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map, 0);
                    if (pair.Key is Behaviour behaviour)
                    {
                        ((Behaviour)pair.Value).enabled = behaviour.enabled;
                    }
                }
            }
            root.m_Name = source.m_Name + "(Clone)";
            if ((object)parent != null)
            {
                root.m_Transform.m_Parent = parent;
                parent.m_Children.Add(root.m_Transform);
            }
            root.m_Asset = false;
            Engine.RefreshTree(root);
            return map[original];
        }

        // The hierarchy of GameObjects and components, with no messages and no copied fields yet.
        static GameObject Build(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.m_Name, source.m_Transform is RectTransform, false);
            clone.m_ActiveSelf = source.m_ActiveSelf;
            clone.tag = source.tag;
            clone.layer = source.layer;
            map[source] = clone;
            map[source.m_Transform] = clone.m_Transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = (Component)Create(c.GetType());
                copy.m_GameObject = clone;
                clone.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.m_Transform.m_Children)
            {
                GameObject childClone = Build(child.m_GameObject, map);
                childClone.m_Transform.m_Parent = clone.m_Transform;
                clone.m_Transform.m_Children.Add(childClone.m_Transform);
            }
            return clone;
        }

        static object Create(Type type)
        {
            try
            {
                return Activator.CreateInstance(type, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(type);
            }
        }

        // Copies the serialized fields declared below the engine's base classes.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Transform); t = t.BaseType)
            {
                bool engineType = t.Namespace == "UnityEngine";
                foreach (FieldInfo field in t.GetFields(Fields))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        continue;
                    }
                    if (!engineType && !field.IsPublic && !field.IsDefined(typeof(SerializeField), false))
                    {
                        continue;
                    }
                    object value;
                    if (TryCopy(field.GetValue(from), field.FieldType, map, depth, out value))
                    {
                        field.SetValue(to, value);
                    }
                }
            }
        }

        static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, int depth, out object copy)
        {
            copy = value;
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object mapped;
                if (value != null && map.TryGetValue((Object)value, out mapped))
                {
                    copy = mapped;
                }
                return true;
            }
            // Every struct is copied whole, by value, including fields the serializer would skip
            // and whether or not the struct is marked [Serializable]. Unity's serializer copies
            // only the serialized fields of [Serializable] structs, so other struct fields of a
            // clone keep their constructed values there.
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType)
            {
                return true;
            }
            // Past depth 7 a non-null class, array or list is not copied, and the clone keeps
            // whatever its constructor left in that field. Unity's serializer allows ten levels of
            // nesting instead. A field of the component itself is depth 0, and each [Serializable]
            // object, array or list it holds passes depth + 1 to its contents, so a value at depth
            // 8 goes uncopied.
            if (value == null || depth > 7)
            {
                return value == null;
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array source = (Array)value;
                Array array = Array.CreateInstance(element, source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object item;
                    TryCopy(source.GetValue(i), element, map, depth + 1, out item);
                    array.SetValue(item, i);
                }
                copy = array;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object each in (IList)value)
                {
                    object item;
                    TryCopy(each, element, map, depth + 1, out item);
                    list.Add(item);
                }
                copy = list;
                return true;
            }
            Type actual = value.GetType();
            if (actual.IsSerializable && !actual.IsAbstract && !typeof(Delegate).IsAssignableFrom(actual)
                && (actual.Namespace == null || !actual.Namespace.StartsWith("System")))
            {
                copy = Create(actual);
                CopyFields(value, copy, map, depth + 1);
                return true;
            }
            return false;
        }
    }
}
