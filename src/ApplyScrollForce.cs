/*
 * Adds velocity to a ScrollRect on the same GameObject so buttons can fling its content in four
 * directions; Start must run first to fetch the ScrollRect. Each method first moves the normalized
 * position off the edge it is leaving, then adds force, so repeated calls stack, e.g. two calls at
 * 500 add 1000 before the ScrollRect slows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyScrollForce : MonoBehaviour
{
	private ScrollRect scrollRect;

	public float force = 500f;

	// Use this for initialization
	void Start ()
	{
		scrollRect = gameObject.GetComponent<ScrollRect>();
	}

	public void ScrollLeft()
	{
		// Positive x velocity moves content toward normalized position 0, so only the edge at 1 is
		// nudged here.
		if (scrollRect.horizontalNormalizedPosition >= 1)
			scrollRect.horizontalNormalizedPosition = .99f;

		scrollRect.velocity += new Vector2(force, 0);	
	}

	public void ScrollRight()
	{
		if (scrollRect.horizontalNormalizedPosition <= 0)
			scrollRect.horizontalNormalizedPosition = .01f;

		scrollRect.velocity -= new Vector2(force, 0);
	}

	public void ScrollUp()
	{
		if (scrollRect.verticalNormalizedPosition <= 0)
			scrollRect.verticalNormalizedPosition = .01f;
		
		scrollRect.velocity -= new Vector2(0, force);
	}

	public void ScrollDown()
	{
		if (scrollRect.verticalNormalizedPosition >= 1)
			scrollRect.verticalNormalizedPosition = .99f;
		
		scrollRect.velocity += new Vector2(0, force);
	}
}
