/*
 * Rotates target, which defaults to its own transform, by speed degrees per frame, so the spin
 * rate depends on frame rate.
 */
using UnityEngine;

namespace WelbeVel.UI
{
	public class UIRotate : MonoBehaviour
	{
		public Transform target;
		public Vector3 speed;

		private void Awake()
		{
			if (target == null)
			{
				target = transform;
			}
		}

		private void Update()
		{
			if (target != null)
			{
				target.Rotate(speed);
			}
		}
	}
}
