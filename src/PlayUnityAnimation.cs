using UnityEngine;

public class PlayUnityAnimation : MonoBehaviour
{

    /// <summary>
    /// Animation to play
    /// </summary>
    protected Animation _animation;

    /// <summary>
    /// The object with an animation on it
    /// </summary>
    [Header("Target With an Animation On It")]
    [SerializeField]
    protected GameObject _animationTarget;

    [SerializeField]
    [Header("Play Automatically")]
    protected bool _playAutomatically = false;
    [SerializeField]
    [Header("Play on Start")]
    protected bool _playOnStart = false;

    protected virtual void Awake()
    {
        GameObject target = null;

        if (_animationTarget != null) target = _animationTarget;

        if (_animationTarget == null) target = gameObject;

        // _animation stays null when the target has none, and play and stop then do nothing.
        _animation = target.GetComponent<Animation>();

        if (_animation != null)
        {
            _animation.playAutomatically = _playAutomatically;
        }
    }

    protected virtual void Start()
    {
        if (_playOnStart)
        {
            PlayAnimation();
        }
    }

    #region Protected Functions
    /// <summary>
    /// Start playing the animation
    /// </summary>
    protected virtual void PlayAnimation()
    {
        if (_animation != null) _animation.Play();
    }

    /// <summary>
    /// Stop the animation on the target object
    /// </summary>
    protected virtual void StopAnimation()
    {
        if (_animation != null)
        {
            // Rewinding first puts the clip back at its start, so stopping leaves the object in
            // its first pose.
            _animation.Rewind();
            _animation.Stop();
        }
    }
    #endregion
}
