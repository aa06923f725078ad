using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace WelbeVel.UI
{
	/// <summary>
	/// An effect of a UIButton. The button sets its parts, calls Ini, and passes on each event
	/// that advancedSettings lets through.
	/// </summary>
	public abstract class ButtonBehaviour : MonoBehaviour
	{
		public ButtonBehaviourSettings advancedSettings = new ButtonBehaviourSettings();

		public Graphic Graphic { get; set; }
		public Transform Target { get; set; }
		public Text Text { get; set; }
		public UIButton UIButton { get; set; }

		public virtual void Ini()
		{
		}

		public virtual void OnSelected()
		{
		}

		public virtual void OnInteractable(bool state)
		{
		}

		public virtual void OnPointerClick(PointerEventData e)
		{
		}

		public virtual void OnPointerDown(PointerEventData e)
		{
		}

		public virtual void OnPointerUp(PointerEventData e)
		{
		}

		public virtual void OnPointerEnter(PointerEventData e)
		{
		}

		public virtual void OnPointerExit(PointerEventData e)
		{
		}
	}

	/// <summary>
	/// Which events a ButtonBehaviour receives; all by default.
	/// </summary>
	[Serializable]
	public class ButtonBehaviourSettings
	{
		public bool UseInteractable = true;
		public bool UsePointerClick = true;
		public bool UsePointerDown = true;
		public bool UsePointerUp = true;
		public bool UsePointerEnter = true;
		public bool UsePointerExit = true;
	}
}
