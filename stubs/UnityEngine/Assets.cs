// Stand-in for the Unity engine's assets: ScriptableObject, Sprite, AudioClip, and Resources.Load of what the host registered.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        // Any constructor, even a private one; Awake and OnEnable follow.
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Engine.Call(instance, "Awake");
            Engine.Call(instance, "OnEnable");
            return instance;
        }

        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }

    // A blank sprite: it has a name and nothing to draw.
    public sealed class Sprite : Object
    {
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public static class Resources
    {
        // What the host registered under that path (Engine.RegisterResource), else null.
        public static Object Load(string path) { return Engine.LoadResource(path); }

        public static T Load<T>(string path) where T : Object { return Engine.LoadResource(path) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Engine.LoadResource(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
