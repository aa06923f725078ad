/*
 * Opens a store page or a web page when the user taps a notification. The static events of
 * NativeNotificationAgent are subscribed only while the component is enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NativeNotificationListener : MonoBehaviour {


	public bool debug = true;

	private static bool _instanceFound = false;

	
	
	void Awake() {
		NativeNotificationAgent.RetainGameObject(ref _instanceFound, this.gameObject);
	}


	void OnEnable() {
		NativeNotificationAgent.OnNotificationClicked += OnNotificationClicked;
	}


	void OnDisable() {
		NativeNotificationAgent.OnNotificationClicked -= OnNotificationClicked;
	}


	/// <summary>
	/// A notification without an "action" or "actioninfo" key is ignored, as are unknown actions.
	/// </summary>
	void OnNotificationClicked(Dictionary<string,string> notification) {
		string action, actioninfo;
		if(!notification.TryGetValue("action", out action) || !notification.TryGetValue("actioninfo", out actioninfo)) {
			return;
		}
		if(action == "opengame") {
			// The package name is escaped, so reserved characters in actioninfo cannot change the
			// store URI.
			Application.OpenURL("market://details?id=" + Uri.EscapeDataString(actioninfo));
		} else if(action == "openurl") {
			if(IsWebLink(actioninfo)) {
				Application.OpenURL(actioninfo);
			}
		}
	}


	/// <summary>
	/// Accepts only absolute http or https URIs. For example, a relative path such as "/page" or a
	/// "javascript:" URI returns false.
	/// </summary>
	private static bool IsWebLink(string url) {
		Uri uri;
		return url != null
			&& Uri.TryCreate(url, UriKind.Absolute, out uri)
			&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
	}
}
