/*
 * Registers the device for cloud push messages and logs the callbacks that come back. Awake hands
 * the GameObject to NativeGCMAgent and touches the NativeGCM singleton. Start then initialises
 * that singleton with one sender ID and asks it to register the device. NativeGCMAgent reports
 * results through static events, which this component subscribes to only while it is enabled. A
 * successful registration starts a coroutine that sends the registration ID, bundle ID and device
 * identifier to the house-ads server as query parameters.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NativeGCMListener : MonoBehaviour {

	/// <summary>
	/// Starts as true and nothing here changes it, so every handler below logs.
	/// </summary>
	private bool _debug = true;

	/// <summary>
	/// Static, so one value is shared by every instance and scene; it is passed by reference so
	/// NativeGCMAgent can read and set it.
	/// </summary>
	private static bool _instanceFound = false;



	void Awake() {
		NativeGCMAgent.RetainGameObject(ref _instanceFound, this.gameObject);
		NativeGCM.Instance();
	}

	void Start() {
		// A single-entry array, so the log below always reads index 0.
		string[] senderIds = new string[] {vg_interstitial.GAndroidPushNotId};
        Debug.Log("startup "+senderIds[0]);
		// Init must run before RegisterDevice so the registration uses these sender IDs and this
		// base link.
		NativeGCM.Instance().Init(senderIds, true, vg_interstitial.houseadslink);
		NativeGCM.Instance().RegisterDevice();
	}


    /// <summary>
    /// Yields until the request completes; the server's response is not read.
    /// </summary>
    System.Collections.IEnumerator savecodenow(string code)
    {
        // Create a download object
        WWW www = new WWW(vg_interstitial.houseadslink + "/androidpush.php?savedevicecode=" + code+"&bid="+vg_interstitial.GBundleId+"&deviceid="+UnityEngine.SystemInfo.deviceUniqueIdentifier);

        // Wait until the download is done
        yield return www;

    }

    /// <summary>
    /// The agent's events are static and keep a reference to each handler, so every subscription
    /// here is matched by one removal in OnDisable.
    /// </summary>
    void OnEnable() {
		NativeGCMAgent.OnDeviceRegistered += OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice += OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered += OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice += OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud += OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud += OnFailedToSendMessageToCloud;
		NativeGCMAgent.OnDeviceRegistrationIdPosted += OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId += OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived += OnNotificationReceived;
	}


	void OnDisable() {
		NativeGCMAgent.OnDeviceRegistered -= OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice -= OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered -= OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice -= OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud -= OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud -= OnFailedToSendMessageToCloud;
		NativeGCMAgent.OnDeviceRegistrationIdPosted -= OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId -= OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived -= OnNotificationReceived;
	}


	/// <summary>
	/// The save request is started before the debug check, so it runs whether or not logging is on.
	/// </summary>
	void OnDeviceRegistered(string registrationId) {
        StartCoroutine(savecodenow(registrationId));
        if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnDeviceRegistered fired. registrationId -> " + registrationId);
		}
	}


	void OnFailedToRegisterDevice(string err) {
		if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnFailedToRegisterDevice fired. Error -> " + err);
		}
	}


	void OnDeviceUnregistered() {
		if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnDeviceUnregistered fired.");
		}
	}


	void OnFailedToUnregisterDevice(string err) {
		if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnFailedToUnregisterDevice fired. Error -> " + err);
		}
	}


	void OnMessageSentToCloud(string msgId) {
		if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnMessageSentToCloud fired. msgId -> " + msgId);
		}
	}


	void OnFailedToSendMessageToCloud(string msgId, string err) {
		if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnFailedToSendMessageToCloud fired. msgId -> " + msgId + ", Error -> " + err);
		}
	}


	void OnDeviceRegistrationIdPosted(string registrationId, string response) {
		if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnDeviceRegistrationIdPosted fired. registrationId -> " + registrationId + ", response -> " + response);
		}
	}


	void OnFailedToPostDeviceRegistrationId(string registrationId, string err) {
		if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnFailedToPostDeviceRegistrationId fired. registrationId -> " + registrationId + ", Error -> " + err);
		}
	}


	/// <summary>
	/// With logging off, the notification is ignored entirely.
	/// </summary>
	void OnNotificationReceived(Dictionary<string,string> notification) {
		if(_debug) {
			Debug.Log(this.GetType().ToString() + "::OnNotificationReceived fired. notification.fields -> " + notification.Count);

			// Keys are copied to a list before the loop; entries whose key or value is null are
			// skipped.
			List<string> keys = new List<string>(notification.Keys);
			for(int i = 0; i < keys.Count; i++) {
				string key = keys[i];
				if(key != null) {
					string val = notification[key];
					if(val != null) {
						Debug.Log("notification[\"" + key + "\"] -> " + val);
					}
				}
			}
		}
	}
}
