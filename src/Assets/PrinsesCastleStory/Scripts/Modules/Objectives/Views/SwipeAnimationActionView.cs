/*
 * Plays an animation forward only while a finger is dragging, so the drag scrubs the clip and the
 * action completes when the clip reaches its end. Init freezes the animator; a Start trigger
 * begins a coroutine that, each frame while a touch is held, sets the animator speed from the
 * finger's movement and reports the clip's normalized time as progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Swipe animation action view.
    /// </summary>
    public class SwipeAnimationActionView : BaseActionView
    {
        /// CONST

        /// VAR
        public Direction _direction;
        public Animator _anim;
        /// <summary>
        /// Scale from finger movement per second to animator speed; _maxSpeed caps the result.
        /// </summary>
        public float _speed = .5f;
        public float _maxSpeed = .1f;

        bool _isEnabled;
        float m_swipe;
        AnimatorStateInfo m_stateInfo;
        Coroutine m_swipeCheck;

        /// METHODS
        internal void Init() {
            m_stateInfo = _anim.GetCurrentAnimatorStateInfo(0);
            _anim.speed = 0.0f;
        }

        /// METHODS	

        public override void ResetAction () {
            base.ResetAction();

            // A running check stops, and the animation freezes as when the finger lifts.
            if (m_swipeCheck != null) {
                StopCoroutine(m_swipeCheck);
                _anim.speed = 0.0f;
            }
            _isEnabled = false;
        }

        public override void Act (TriggerState state)
        {
            base.Act (state);

            // No branch for Stop: lifting the finger is what ends the coroutine.
            if (state == TriggerState.Start && !_isEnabled) {
                m_swipeCheck = StartCoroutine(SwipeCheck());
            }
        }

        /// Coroutines for checking the swipe.
        IEnumerator SwipeCheck() {
            _isEnabled = true;

            // emit submit progress
            Progress progress = new Progress(0, 1, 0);
            SubmitProgress(progress);

            // With no touch down when the check starts, the loop is skipped and only the zero
            // progress is reported.
            while (Input.touchCount > 0) {
                switch(_direction) {
                    case Direction.Horizontal:
                        m_swipe = Mathf.Abs(Input.GetTouch(0).deltaPosition.x);
                        break;
                    case Direction.Vertical:
                        m_swipe = Mathf.Abs(Input.GetTouch(0).deltaPosition.y);
                        break;
                    case Direction.Multidirectional:
                        // The length of the movement, so opposite x and y movement does not cancel out.
                        m_swipe = Input.GetTouch(0).deltaPosition.magnitude;
                        break;
                }
                // Example: horizontal, delta x of -40 pixels, _speed 0.5 and a 0.02 s frame give
                // 0.4, clamped to the default _maxSpeed of 0.1.
                m_swipe = (m_swipe * _speed) * Time.deltaTime;
                _anim.speed = Mathf.Clamp(m_swipe, 0.0f, _maxSpeed);

                m_stateInfo = _anim.GetCurrentAnimatorStateInfo(0);

                // emit submit progress
                progress = new Progress(0, 1, m_stateInfo.normalizedTime);
                SubmitProgress(progress);

                // A normalizedTime of 1 marks one full pass of the clip on layer 0.
                if (m_stateInfo.normalizedTime >= 1) {
                    onCompleted();
                    _isCompleted = true;
                    _isEnabled = false;
                    break;
                }

                yield return null;
            }
            // Freezes the clip where the finger left it, so the next Start continues from that
            // point rather than from the beginning.
            _anim.speed = 0.0f;
            _isEnabled = false;
        }

        void SubmitProgress(Progress progress) {
            onAct(progress);
        }
    }
}
