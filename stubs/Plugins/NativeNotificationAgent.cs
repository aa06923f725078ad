// Stand-in for the native push plug-in's notification side (NativeNotificationAgent): taps come from the host.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class NativeNotificationAgent
{
    public static event Action<Dictionary<string, string>> OnNotificationClicked;

    static GameObject _retained;

    static NativeNotificationAgent()
    {
        Engine.Resetting += () => { OnNotificationClicked = null; _retained = null; };
    }

    // As NativeGCMAgent.RetainGameObject.
    public static void RetainGameObject(ref bool instanceFound, GameObject gameObject)
    {
        _retained = PushRetain.Retain(ref instanceFound, gameObject, _retained);
    }

    /// <summary>Host side: the user taps a notification carrying these fields.</summary>
    public static void RaiseClicked(Dictionary<string, string> notification)
    {
        if (OnNotificationClicked != null)
        {
            OnNotificationClicked(notification);
        }
    }
}
