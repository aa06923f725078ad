// Stand-in for the native push plug-in's registration side (NativeGCM, NativeGCMAgent): a device that registers at once.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plug-in's callbacks, raised on the main thread. Engine.Reset clears the subscriptions and the
/// retained object.
/// </summary>
public static class NativeGCMAgent
{
    public static event Action<string> OnDeviceRegistered;
    public static event Action<string> OnFailedToRegisterDevice;
    public static event Action OnDeviceUnregistered;
    public static event Action<string> OnFailedToUnregisterDevice;
    public static event Action<string> OnMessageSentToCloud;
    public static event Action<string, string> OnFailedToSendMessageToCloud;
    public static event Action<string, string> OnDeviceRegistrationIdPosted;
    public static event Action<string, string> OnFailedToPostDeviceRegistrationId;
    public static event Action<Dictionary<string, string>> OnNotificationReceived;

    static GameObject _retained;

    static NativeGCMAgent()
    {
        Engine.Resetting += Reset;
    }

    static void Reset()
    {
        OnDeviceRegistered = null;
        OnFailedToRegisterDevice = null;
        OnDeviceUnregistered = null;
        OnFailedToUnregisterDevice = null;
        OnMessageSentToCloud = null;
        OnFailedToSendMessageToCloud = null;
        OnDeviceRegistrationIdPosted = null;
        OnFailedToPostDeviceRegistrationId = null;
        OnNotificationReceived = null;
        _retained = null;
    }

    /// <summary>
    /// Keeps the first listener object across scene loads and destroys later duplicates. A flag left
    /// set while the kept object is gone (destroyed, or an Engine.Reset) counts as unset.
    /// </summary>
    public static void RetainGameObject(ref bool instanceFound, GameObject gameObject)
    {
        _retained = PushRetain.Retain(ref instanceFound, gameObject, _retained);
    }

    internal static void RaiseDeviceRegistered(string registrationId)
    {
        if (OnDeviceRegistered != null)
        {
            OnDeviceRegistered(registrationId);
        }
    }

    internal static void RaiseFailedToRegisterDevice(string error)
    {
        if (OnFailedToRegisterDevice != null)
        {
            OnFailedToRegisterDevice(error);
        }
    }

    /// <summary>Host side: a push message arrives on the device.</summary>
    public static void RaiseNotificationReceived(Dictionary<string, string> notification)
    {
        if (OnNotificationReceived != null)
        {
            OnNotificationReceived(notification);
        }
    }
}

public class NativeGCM
{
    static NativeGCM _instance;

    string[] _senderIds;

    static NativeGCM()
    {
        Engine.Resetting += () => _instance = null;
    }

    public static NativeGCM Instance()
    {
        if (_instance == null)
        {
            _instance = new NativeGCM();
        }
        return _instance;
    }

    // The stand-in posts nothing to serverUrl; the game sends its own request after registration.
    public void Init(string[] senderIds, bool postRegistrationId, string serverUrl)
    {
        _senderIds = senderIds;
    }

    /// <summary>
    /// Registers at once: OnDeviceRegistered("reg-" + SystemInfo.deviceUniqueIdentifier) when Init
    /// gave a sender ID, else OnFailedToRegisterDevice.
    /// </summary>
    public void RegisterDevice()
    {
        if (_senderIds == null || _senderIds.Length == 0 || string.IsNullOrEmpty(_senderIds[0]))
        {
            NativeGCMAgent.RaiseFailedToRegisterDevice("no sender id");
            return;
        }
        NativeGCMAgent.RaiseDeviceRegistered("reg-" + SystemInfo.deviceUniqueIdentifier);
    }
}

static class PushRetain
{
    internal static GameObject Retain(ref bool instanceFound, GameObject gameObject, GameObject retained)
    {
        if (instanceFound && retained != null && retained != gameObject)
        {
            UnityEngine.Object.Destroy(gameObject);
            return retained;
        }
        instanceFound = true;
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        return gameObject;
    }
}
