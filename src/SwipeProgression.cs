/*
 * Drives an animation forward with directional swipes: a swipe within the angle tolerance boosts
 * animator speed, which decays by friction each physics step, and passes activation to the next
 * EventAction. Progress is the animation's normalized time, reported through ActionEvent every
 * step until it reaches 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;

public class SwipeProgression : EventAction
{
    [SerializeField] EventAction _nextObject;
    [SerializeField] Vector2 _desiredDirection;
    [SerializeField] float _errorBuffer;
    [SerializeField] Animator _animator;
    [SerializeField] float _strength;
    [SerializeField] float _friction;
    [SerializeField] bool _startEnabled;
    [SerializeField] private Image image;

    private bool m_isEnabled;
    private bool m_nextState;
    private bool m_isComplete;
    
    private float m_desiredAngle;
    private Progress m_progress;

    /// <summary>
    /// Setting it only shows the image and queues enabling; FixedUpdate enables once all touches
    /// lift, so the swipe that activated this step cannot also count here.
    /// </summary>
    public override bool ActiveState { get { return m_isEnabled; } set { image.enabled = value; m_nextState = value; } }
    public override bool IsComplete
    {
        get
        {
            return m_progress.Percentage >= 100;
        }
    }

    public override event Action<Progress> ActionEvent;

    // Use this for initialization
    void Start()
    {
        // Atan2 with x first measures degrees from the +y axis toward +x, e.g. (1,0) gives 90 and
        // (0,1) gives 0.
        m_desiredAngle = (Mathf.Atan2(_desiredDirection.x, _desiredDirection.y) * Mathf.Rad2Deg);

        m_isEnabled = _startEnabled;
        m_progress = new Progress(0, 1, 0);

        _animator.speed = 0;

        if(!m_isEnabled)
        {
            image.enabled = false;
        }

        Debug.Log("Start: m_isEnabled = " + m_isEnabled);
    }

    void FixedUpdate ()
    {
       if(m_isComplete)
        {
            return;
        }

        SwipeCheck();

        if (Input.touchCount == 0 && m_nextState)
        {
            m_isEnabled = true;
            m_nextState = false;
        }
    }

    public void SwipeCheck()
    {
        if(m_isEnabled && Input.touchCount > 0 )
        {
            Vector2 delta = Input.GetTouch(0).deltaPosition;
            float touchAngle = Mathf.Atan2(delta.x, delta.y) * Mathf.Rad2Deg;

            // Both bounds are strict: a buffer of 20 around 90 accepts angles strictly between 70
            // and 110.
            if(touchAngle < m_desiredAngle + _errorBuffer && touchAngle > m_desiredAngle - _errorBuffer)
            {
                _animator.speed += _strength;
                m_isEnabled = false;
                image.enabled = false;
                _nextObject.ActiveState = true;
            }
        }

        // Speed decays geometrically, e.g. friction 0.9 takes speed 1 to 0.9 and then 0.81.
        _animator.speed *= _friction;

        m_progress.Value = _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;

        // Completion stops further updates, because FixedUpdate returns early once m_isComplete is
        // set.
        if (m_progress.Value == 1)
        {
            m_isComplete = true;
            _animator.speed = 0;
            image.enabled = false;
        }

        if (ActionEvent != null)
        {
            ActionEvent(m_progress);
        }
    }
}
