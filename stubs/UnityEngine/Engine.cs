// Stand-in for the Unity engine's player loop and the host's side of it: frames, messages, lifecycle, destroy, scenes, resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's handle on the stand-in. Messages are found by name on the runtime type and then
    /// its base types, at any access level; the most-derived declaration is the one called. An
    /// exception thrown by a message is logged and kept in Exceptions, and the frame goes on.
    /// </summary>
    public static partial class Engine
    {
        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly HashSet<Object> s_DontDestroy = new HashSet<Object>();
        static readonly List<Object> s_PendingDestroy = new List<Object>();
        static readonly List<KeyValuePair<Object, double>> s_TimedDestroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
        static readonly List<string> s_PendingScenes = new List<string>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_Methods = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>Every scene name requested (LoadLevelAdditive, SceneManager.LoadScene), in order.</summary>
        public static readonly List<string> LoadedScenes = new List<string>();
        /// <summary>Every URL given to Application.OpenURL, in order.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        /// <summary>Exceptions thrown by messages, coroutines and invokes (each also logged).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Raised at the start of the next Step after a scene was requested; the host builds the scene.</summary>
        public static event Action<string> SceneRequested;
        public static event Action FrameEnded;
        public static event Action Resetting;

        /// <summary>
        /// One frame: time advances (deltaTime = seconds * timeScale); requested scenes are raised;
        /// pending Starts; FixedUpdate (every fixedDeltaTime of game time, then WaitForFixedUpdate
        /// coroutines); Update; Invoke/InvokeRepeating; coroutines; LateUpdate; OnGUI; then objects
        /// destroyed since the last Step go, key presses clear, and FrameEnded is raised.
        /// </summary>
        public static void Step(float seconds = 1f / 60f)
        {
            Time.s_FrameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.s_UnscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.s_Time += Time.deltaTime;

            while (s_PendingScenes.Count > 0)
            {
                string scene = s_PendingScenes[0];
                s_PendingScenes.RemoveAt(0);
                SceneRequested?.Invoke(scene);
            }
            RunStarts();

            float frameDelta = Time.deltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            while (Time.s_FixedTime + Time.fixedDeltaTime <= Time.s_Time + 1e-6)
            {
                Time.s_FixedTime += Time.fixedDeltaTime;
                SendAll("FixedUpdate");
                s_FixedSteps++;
                ResumeFixed();
            }
            Time.deltaTime = frameDelta;

            SendAll("Update");
            foreach (Animator animator in FindAll<Animator>())
            {
                if (animator.enabled)
                {
                    animator.m_NormalizedTime += animator.speed * Time.deltaTime;
                }
            }
            RunInvokes();
            ResumeCoroutines();
            SendAll("LateUpdate");
            SendAll("OnGUI");

            for (int i = s_TimedDestroy.Count - 1; i >= 0; i--)
            {
                if (s_TimedDestroy[i].Value <= Time.s_Time)
                {
                    s_PendingDestroy.Add(s_TimedDestroy[i].Key);
                    s_TimedDestroy.RemoveAt(i);
                }
            }
            while (s_PendingDestroy.Count > 0)
            {
                Object obj = s_PendingDestroy[0];
                s_PendingDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
            Input.EndFrame();
            FrameEnded?.Invoke();
        }

        public static void Steps(int frames, float seconds = 1f / 60f)
        {
            for (int i = 0; i < frames; i++)
            {
                Step(seconds);
            }
        }

        /// <summary>
        /// Raises Resetting, then drops every object (no messages), coroutine, invoke, resource,
        /// scene record, URL, exception, PlayerPrefs, input and time. Application paths stay.
        /// </summary>
        public static void Reset()
        {
            Resetting?.Invoke();
            foreach (GameObject go in s_GameObjects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components)
                {
                    c.m_Destroyed = true;
                }
            }
            s_GameObjects.Clear();
            s_DontDestroy.Clear();
            s_PendingDestroy.Clear();
            s_TimedDestroy.Clear();
            s_Resources.Clear();
            s_PendingScenes.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            LoadedScenes.Clear();
            OpenedUrls.Clear();
            Exceptions.Clear();
            PlayerPrefs.DeleteAll();
            Input.ResetAll();
            GUILayout.s_Pressed.Clear();
            AudioListener.volume = 1f;
            Time.ResetAll();
        }

        /// <summary>A prefab asset: a root outside the scene whose components get no messages until instantiated.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false, true); }

        /// <summary>Sets a field (any access level, along the base types) the way a scene file does.</summary>
        public static void Set(object target, string fieldName, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    ?? t.GetField("<" + fieldName + ">k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new ArgumentException("No field '" + fieldName + "' on " + target.GetType().FullName);
        }

        /// <summary>What Resources.Load(path) returns.</summary>
        public static void RegisterResource(string path, Object asset) { s_Resources[path] = asset; }

        internal static Object LoadResource(string path)
        {
            Object asset;
            return s_Resources.TryGetValue(path, out asset) ? asset : null;
        }

        internal static void RequestScene(string name)
        {
            LoadedScenes.Add(name);
            s_PendingScenes.Add(name);
        }

        /// <summary>
        /// Delivers a message (OnMouseDown, OnTriggerEnter2D with a Collider2D, OnApplicationFocus
        /// with a bool, OnGUI, ...) to every MonoBehaviour on an active object that declares it
        /// (OnGUI only to enabled ones).
        /// </summary>
        public static void Send(GameObject go, string message, object arg = null)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null && !mb.m_Destroyed && (message != "OnGUI" || mb.enabled))
                {
                    Call(mb, message, arg);
                }
            }
        }

        /// <summary>Send to every active object (OnApplicationFocus, OnApplicationPause, ...).</summary>
        public static void Broadcast(string message, object arg = null)
        {
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                Send(go, message, arg);
            }
        }

        // Live objects on active GameObjects, in creation order.
        internal static IEnumerable<Object> AllObjects(Type type)
        {
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                    {
                        yield return c;
                    }
                }
            }
        }

        static List<T> FindAll<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (Object o in AllObjects(typeof(T)))
            {
                found.Add((T)o);
            }
            return found;
        }

        internal static MethodInfo FindMethod(Type type, string name, bool allowArg)
        {
            MethodInfo method;
            if (s_Methods.TryGetValue((type, name, allowArg), out method))
            {
                return method;
            }
            for (Type t = type; t != null && method == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= (allowArg ? 1 : 0))
                    {
                        method = m;
                        break;
                    }
                }
            }
            s_Methods[(type, name, allowArg)] = method;
            return method;
        }

        // Calls the message if declared; an exception inside it is logged and kept.
        internal static bool Call(object target, string name, object arg = null)
        {
            MethodInfo method = FindMethod(target.GetType(), name, true);
            if (method == null)
            {
                return false;
            }
            Invoke(target, method, method.GetParameters().Length == 0 ? null : new[] { arg });
            return true;
        }

        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                // A message declared as IEnumerator (e.g. Start) runs as a coroutine, as in Unity.
                IEnumerator routine = method.Invoke(target, args) as IEnumerator;
                if (routine != null && target is MonoBehaviour)
                {
                    StartCoroutine((MonoBehaviour)target, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        // Sends a per-frame message to every started, enabled behaviour on an active object.
        static void SendAll(string message)
        {
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_Started && mb.m_OnEnabled && !mb.m_Destroyed && go.activeInHierarchy)
                    {
                        Call(mb, message);
                    }
                }
            }
        }

        // Start once, before the first Update, for every awake, enabled behaviour on an active object.
        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (GameObject go in s_GameObjects.ToArray())
                {
                    foreach (Component c in go.m_Components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if ((object)mb != null && !mb.m_Started && mb.m_OnEnabled && !mb.m_Destroyed && go.activeInHierarchy)
                        {
                            mb.m_Started = true;
                            any = true;
                            Call(mb, "Start");
                        }
                    }
                }
            }
        }

        // Brings one behaviour in line with its object's activity and its enabled flag:
        // Awake the first time the object is active, then OnEnable / OnDisable as they change.
        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.m_Destroyed)
            {
                return;
            }
            GameObject go = mb.m_GameObject;
            if (!mb.m_Awoken && go.activeInHierarchy)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
            }
            bool active = go.activeInHierarchy;
            bool wanted = mb.m_Awoken && active && mb.enabled && !mb.m_Destroyed;
            if (wanted != mb.m_OnEnabled)
            {
                mb.m_OnEnabled = wanted;
                Call(mb, wanted ? "OnEnable" : "OnDisable");
            }
            if (!active)
            {
                StopCoroutines(mb, null);
            }
        }

        internal static void RefreshTree(GameObject root)
        {
            foreach (GameObject go in Subtree(root))
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null)
                    {
                        Refresh(mb);
                    }
                }
            }
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            AddSubtree(root.m_Transform, list);
            return list;
        }

        static void AddSubtree(Transform t, List<GameObject> list)
        {
            list.Add(t.m_GameObject);
            foreach (Transform child in t.m_Children)
            {
                AddSubtree(child, list);
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null)
            {
                return;
            }
            if (delay > 0f)
            {
                s_TimedDestroy.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
            }
            else if (!s_PendingDestroy.Contains(obj))
            {
                // As in the engine, at the end of this frame, or of the next Step outside one.
                s_PendingDestroy.Add(obj);
            }
        }

        // OnDisable for everything enabled, then OnDestroy for everything that had Awake; then gone.
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                List<GameObject> all = Subtree(go);
                List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.m_Components)
                    {
                        if (c is MonoBehaviour mb)
                        {
                            behaviours.Add(mb);
                        }
                    }
                }
                foreach (MonoBehaviour mb in behaviours)
                {
                    if (mb.m_OnEnabled && !mb.m_Destroyed)
                    {
                        mb.m_OnEnabled = false;
                        Call(mb, "OnDisable");
                    }
                }
                foreach (MonoBehaviour mb in behaviours)
                {
                    if (mb.m_Awoken && !mb.m_Destroyed)
                    {
                        Call(mb, "OnDestroy");
                    }
                }
                Transform parent = go.m_Transform.m_Parent;
                if ((object)parent != null)
                {
                    parent.m_Children.Remove(go.m_Transform);
                    go.m_Transform.m_Parent = null;
                }
                foreach (GameObject g in all)
                {
                    g.m_Destroyed = true;
                    s_GameObjects.Remove(g);
                    foreach (Component c in g.m_Components)
                    {
                        c.m_Destroyed = true;
                    }
                }
                foreach (MonoBehaviour mb in behaviours)
                {
                    StopCoroutines(mb, null);
                    CancelInvoke(mb, null);
                }
                s_DontDestroy.Remove(go);
                return;
            }
            if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            Component component = obj as Component;
            if ((object)component != null)
            {
                MonoBehaviour mb = component as MonoBehaviour;
                if ((object)mb != null)
                {
                    if (mb.m_OnEnabled)
                    {
                        mb.m_OnEnabled = false;
                        Call(mb, "OnDisable");
                    }
                    if (mb.m_Awoken)
                    {
                        Call(mb, "OnDestroy");
                    }
                    StopCoroutines(mb, null);
                    CancelInvoke(mb, null);
                }
                component.m_GameObject.m_Components.Remove(component);
                component.m_Destroyed = true;
                return;
            }
            if (obj is ScriptableObject)
            {
                Call(obj, "OnDisable");
                Call(obj, "OnDestroy");
            }
            obj.m_Destroyed = true;
        }
    }
}
