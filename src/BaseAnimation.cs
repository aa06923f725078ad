using System.Collections;
using UnityEngine;

/// <summary>
/// Base class for all animation types
/// </summary>
public class BaseAnimation : MonoBehaviour, IAnimation {

    #region Fields
    #region Private
    /// <summary>
    /// Is the animator animating
    /// </summary>
    private bool _isAnimating = false;

    /// <summary>
    /// The time to run the animation
    /// </summary>
    private float _animatationTime = 0f;

    /// <summary>
    /// Custom skips for animating
    /// </summary>
    private float _animateUpdateTime = 0f;

    /// <summary>
    /// The current progress of the animation
    /// </summary>
    private float _progress = 0f;

    /// <summary>
    /// The running Animate coroutine
    /// </summary>
    private Coroutine _routine;
    #endregion

    #region Protected
    [Header("Is this animation looping")]
    [SerializeField]
    protected bool _loop = false;
    #endregion
    #endregion

    #region Events
    public event System.Action OnStarted;
    public event System.Action OnCompleted;
    public event System.Action OnRestart;
    #endregion

    #region Properties
    /// <summary>
    /// Returns if the animation is animating
    /// </summary>
    public bool IsAnimating {
        get { return _isAnimating; }
    }

    /// <summary>
    /// Returns if the animation is looping
    /// </summary>
    public bool Loop {
        get { return _loop; }
    }

    /// <summary>
    /// Returns the animation time
    /// </summary>
    public float AnimationTime {
        get { return _animatationTime; }
    }

    /// <summary>
    /// The progress of the animation
    /// </summary>
    public float Progress {
        get { return _progress; }
    }

    /// <summary>
    /// Returns the GameObject of this IAnimation
    /// </summary>
    public GameObject ThisGameObject {
        get { return this.gameObject; }
    }

    #endregion

    #region Private Methods
    /// <summary>
    /// Drives one run: progress is elapsed time over AnimationTime, and UpdateValues runs after
    /// each wait, so the last update sees a progress of at least 1.
    /// </summary>
    IEnumerator Animate() {
        float counter = 0f;
        // The first pass counts the frame it starts in, later passes the time their wait took.
        float start = Time.time - Time.deltaTime;

        _isAnimating = true;
        onStarted();

        while (_isAnimating) {
            counter = Time.time - start;

            // With an animation time of zero this divides by zero; for a time of 2 and a frame of
            // 0.5 the progress is 0.25.
            _progress = counter / _animatationTime;

            // The loop runs once more after this, so the final UpdateValues still happens before
            // onCompleted.
            if (counter >= _animatationTime) _isAnimating = false;

            // A custom update time of 0 waits about one frame; larger values skip frames.
            yield return new WaitForSeconds(_animateUpdateTime);

            UpdateValues();
        }
        onCompleted();
    }
    #endregion

    #region Protected Methods

    /// <summary>
    /// Stops the running coroutine, so a reset during a run does not count as a completion.
    /// </summary>
    public virtual void ResetAnimation() {
        StopAnimation();
        _progress = 0;
        _isAnimating = false;
    }

    protected virtual void UpdateValues() { }

    /// <summary>
    /// Listeners run before the loop restart, so they see the finished state first.
    /// </summary>
    protected virtual void onCompleted() {
        if (OnCompleted != null) OnCompleted();

        if (_loop) RestartAnimation();
    }

    protected virtual void onStarted() {
        if (OnStarted != null) OnStarted();
    }

    protected virtual void onRestart() {
        if (OnRestart != null) OnRestart();
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Start the animation on time intervals, customUpdateTime overrides the update every frame for skipping
    /// </summary>
    /// <param name="animationTime"></param>
    /// <param name="customUpdateTime"></param>
    public virtual void StartAnimation(float animationTime, float customUpdateTime = 0f) {
        // Stored so RestartAnimation can replay with the same timing.
        _animatationTime = animationTime;
        _animateUpdateTime = customUpdateTime;

        // A call during a run replaces the running coroutine.
        StopAnimation();
        _routine = StartCoroutine(Animate());
    }

    /// <summary>
    /// Stop the animation
    /// </summary>
    public virtual void StopAnimation() {
        if (_routine != null) StopCoroutine(_routine);
    }

    /// <summary>
    /// Restart the animation from the beginning
    /// </summary>
    public virtual void RestartAnimation() {
        // Order matters: listeners hear the restart, state is cleared, then a fresh run starts.
        onRestart();
        ResetAnimation();
        StartAnimation(_animatationTime, _animateUpdateTime);
    }
    #endregion
}
