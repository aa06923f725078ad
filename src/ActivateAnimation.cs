/*
 * Lets an ActivationAction start or stop an Animator: Awake freezes it at speed zero, and
 * activation shows its object and resumes playback.
 */
using UnityEngine;

public class ActivateAnimation : ActivationAction
{

    public Animator _animation;

    void Awake()
    {
        _animation.speed = 0;
    }

    public override void ActivateFunction()
    {
        _animation.gameObject.SetActive(true);
        _animation.speed = 1;
    }


    public override void DeActivateFunction()
    {
        _animation.gameObject.SetActive(false);
        _animation.speed = 0;
    }
}
