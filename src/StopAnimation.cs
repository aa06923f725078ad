/*
 * Freezes the Animator on the same GameObject by setting its speed to zero at start; Stop can
 * freeze it again later.
 */
using UnityEngine;

public class StopAnimation : MonoBehaviour 
{
	Animator m_animator;

	// Use this for initialization
	void Start () 
	{
		m_animator = gameObject.GetComponent<Animator>();
		Stop();
	}
	
	public void Stop()
	{
		m_animator.speed = 0;
	}
}
