using UnityEngine;

/// <summary>
/// Collection of objects with animations attached to them , play multiple 
/// animations one after the other with timers in between animations
/// </summary>
public class CollectionAnimations : MonoBehaviour, ICollectionAnimations
{
    private bool _instantiated = false;
    [SerializeField]
    private GameObject[] _animationObjects = null;

    private IAnimation[] _animations;
    private int _animationIndex;

    private int _totalToAnimate;
    private float _animationTime;
    private float[] _animationTimers;
    private bool _isEnabled;

    /// <summary>
    /// Called when an animation has started
    /// </summary>
    public event System.Action OnAnimationStarted;
    /// <summary>
    /// Called when an Animation has completd
    /// </summary>
    public event System.Action OnAnimationCompleted;
    /// <summary>
    /// Called when all animations have completed
    /// </summary>
    public event System.Action OnTotalAnimationCompleted;

    /// <summary>
    /// Init object with the total amount to animate and the animation time
    /// </summary>
    /// <param name="totalToAnimate"></param>
    /// <param name="animationTime"></param>
    public void Init(int totalToAnimate, float animationTime)
    {
        // One entry per animation object, all set to the same time.
        float[] animationTimes = new float[_animationObjects.Length];

        for (int i = 0; i < animationTimes.Length; i++)
        {
            animationTimes[i] = animationTime;
        }

        Init(totalToAnimate, animationTimes);
    }

    /// <summary>
    /// Init object with the total amount to animate and an array of animation times correspondingly
    /// </summary>
    /// <param name="totalToAnimate"></param>
    /// <param name="animationTimers"></param>
    public void Init(int totalToAnimate, float[] animationTimers)
    {
        // Fetches the animations again; each keeps one handler however often this runs.
        GetAnimations();

        _totalToAnimate = totalToAnimate;
        _animationTimers = animationTimers;

        // Capped to the number of objects; 5 asked with 3 objects plays 3.
        if (_totalToAnimate > _animationObjects.Length) _totalToAnimate = _animationObjects.Length;

        if (_totalToAnimate > 0)
        {
            _isEnabled = true;
            StartAnimation();
        }

        // Zero or fewer to animate reports total completion at once without playing anything.
        if (_totalToAnimate <= 0 && OnTotalAnimationCompleted != null) OnTotalAnimationCompleted();
    }

    /// <summary>
    /// Reset a specified index to its default state
    /// </summary>
    /// <param name="index"></param>
    public void ResetAnimation(int index)
    {
        // Out-of-range indexes are clamped to the first or last animation rather than rejected.
        if (index < 0) index = 0;

        if(index >= _animations.Length) index = _animations.Length - 1;

        if (_animations[index] != null) _animations[index].ResetAnimation();
    }

    /// <summary>
    /// Reset all Animation states back to their default positions
    /// </summary>
    public void ResetAnimations()
    {
        // Called before Init, this fetches the animations so there is something to reset.
        if (!_instantiated) GetAnimations();

        for (int i = 0; i < _animations.Length; i++)
        {
            ResetAnimation(i);
        }

        ResetState();
    }


    void OnDisable()
    {
        // Unsubscribes in case the objects outlive this component being disabled.
        if (_animationObjects == null) return;

        for (int i = 0; i < _animationObjects.Length; i++)
        {
            GameObject animationObj = _animationObjects[i];

            IAnimation animation = animationObj.GetComponent<IAnimation>();

            if (animation != null)
            {
                RemoveListeners(animation);
            }
        }
    }

    void ResetState()
    {
        _animationIndex = 0;
        _totalToAnimate = 0;
        _animationTime = 0;
        _animationTimers = null;
        _isEnabled = false;
    }

    void GetAnimations()
    {
        if (_animationObjects == null) return;

        // Objects without an IAnimation leave a null slot; reset skips it, and StartAnimation
        // would hit it if its turn comes.
        _animations = new IAnimation[_animationObjects.Length];

        for (int i = 0; i < _animationObjects.Length; i++)
        {
            GameObject animationObj = _animationObjects[i];

            IAnimation animation = animationObj.GetComponent<IAnimation>();

            if (animation != null)
            {
                AddListeners(animation);
                _animations[i] = animation;
            }
        }

        _instantiated = true;
    }

    void StartAnimation()
    {
        // The timers array must be at least as long as the number to animate.
        _animationTime = _animationTimers[_animationIndex];

        _animations[_animationIndex].StartAnimation(_animationTime);

        onStarted();
    }

    /// <summary>
    /// Any subscribed animation finishing moves the index on, including one started from elsewhere.
    /// </summary>
    private void animation_OnCompleted()
    {
        _animationIndex += 1;

        //Internal events
        onCompleted();

        // After a reset or total completion, further completions are counted but start nothing.
        if (!_isEnabled) return;

        if (_animationIndex < _totalToAnimate) StartAnimation();

        if (_animationIndex >= _totalToAnimate) onTotalConpleted();
    }

    //Invoking Actions
    void onStarted()
    {
        if (OnAnimationStarted != null) OnAnimationStarted();
    }

    void onCompleted()
    {
        if (OnAnimationCompleted != null) OnAnimationCompleted();
        
    }

    void onTotalConpleted()
    {
        if (OnTotalAnimationCompleted != null) OnTotalAnimationCompleted();

        // Reset comes after the event so listeners still see the last state.
        ResetState();
    }

    //Listeniers
    void AddListeners(IAnimation animation)
    {
        animation.OnCompleted -= animation_OnCompleted;
        animation.OnCompleted += animation_OnCompleted;
    }

    void RemoveListeners(IAnimation animation)
    {
        animation.OnCompleted -= animation_OnCompleted;
    }
}
