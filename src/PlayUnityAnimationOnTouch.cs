using UnityEngine;

/// <summary>
/// Play an animation base on this objects collider, this will start the animation on touch and reverse it on release
/// </summary>
public class PlayUnityAnimationOnTouch : PlayUnityAnimation
{
    [SerializeField]
    [Header("Reset The Rotation of the object")]
    private bool _resetRotation;

    void OnMouseDown()
    {
        PlayAnimation();
    }

    void OnMouseUp()
    {
        StopAnimation();
        ResetState();
    }

    void ResetState()
    {
        if (_resetRotation)
        {
            // Applied after the stop, so this object's rotation ends up at identity.
            this.transform.localRotation = Quaternion.identity;
        }
    }
}
