/*
 * A serializable record for one menu in MenuManager.Menus: its id, time scale, root rect, current
 * state, and the events raised on state changes.
 */
using UnityEngine;
using UnityEngine.Events;

namespace WelbeVel.UI{
	[System.Serializable]
	public class MenuInfo
	{
		public string Id;
		public string Name;
		public float TimeScale;
		public RectTransform MenuRect;
		public MenuState MenuState { get; set; }

		[Space]
		public UnityEvent MenuOpen;
		public UnityEvent MenuDisable;
		public UnityEvent MenuClosed;
	}
}
