/*
 * A button behaviour that makes its target pulse around its starting scale while idle, using
 * NormalScale as the pulse size or SelectedScale when the button is selected. Pointer down or
 * enter freezes the pulse and sets fadeTime to 0. Pointer exit resumes the pulse, which eases in
 * as fadeTime climbs back to 1. The pulse uses unscaled time, so it keeps going while a menu has
 * paused the game.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace WelbeVel.UI
{
	public class YoyoScale : ButtonBehaviour
	{
		#region Variables

		public Vector3 NormalScale = new Vector3(0.3f, 0.3f, 0.3f);
		public Vector3 SelectedScale = new Vector3(0.1f, 0.1f, 0.1f);
		public float speed = 1f;
        public float fadeInSpeed = 0.1f;
		protected bool disableScale;
		protected Vector3 defaultScale;
        protected Vector3 scale;
        protected float fadeTime = 1;
		#endregion

		#region Init

		public override void Ini()
		{
			defaultScale = Target.localScale;
		}
		#endregion

		public Vector3 GetScale()
		{
			return UIButton.Selected ? SelectedScale : NormalScale;
		}

		

		#region Events

		public override void OnPointerDown(PointerEventData eventData)
		{
			disableScale = true;
			fadeTime = 0f;
		}

		public override void OnPointerEnter(PointerEventData eventData)
		{
			disableScale = true;
			fadeTime = 0f;
		}

		public override void OnPointerExit(PointerEventData eventData)
		{
			disableScale = false;
		}

		#endregion

		#region Loop

		public void Update()
		{
			if (Target == null)
			{
				return;
			}
            
			// A non-interactable button also freezes at its current scale.
			if(!disableScale && UIButton.Interactable)
            {
                // fadeTime is the Lerp weight. With fadeInSpeed 0.1 it takes 10 seconds to reach
                // 1, after which the target follows the pulse exactly.
                fadeTime +=  Time.unscaledDeltaTime * fadeInSpeed;
                fadeTime = Mathf.Clamp01(fadeTime);
                // For example, with defaultScale 1 and NormalScale 0.3, x swings between 0.7 and
                // 1.3, with a period of 2π divided by speed seconds.
                scale.x = (defaultScale.x + Mathf.Cos(Time.unscaledTime * speed) * GetScale().x);
                scale.y = (defaultScale.y + Mathf.Cos(Time.unscaledTime * speed) * GetScale().y);
                scale.z = (defaultScale.z + Mathf.Cos(Time.unscaledTime * speed) * GetScale().z);
                Target.localScale = Vector3.Lerp(Target.localScale, scale, fadeTime);
            }
		}

		#endregion
	}

}
