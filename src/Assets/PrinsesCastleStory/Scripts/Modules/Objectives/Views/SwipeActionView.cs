/*
 * Watches the first touch for a fast swipe in a set direction and completes the action when one is
 * seen. Act starts a per-frame coroutine on a Start trigger and stops it on a Stop trigger;
 * ResetAction also stops it and clears the counter. Init must run first, since it turns
 * _desiredSwipe into the angle the checks compare against.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Swipe action view.
    /// </summary>
    public class SwipeActionView : BaseActionView
    {
        /// CONST

        /// VAR
        public Vector2 _desiredSwipe = new Vector2(1f, 0f);
        public float _offset = 20.0f;
        /// <summary>
        /// Minimum touch movement in one frame, in screen pixels, for a swipe to count.
        /// </summary>
        public float _speed = 10.0f;

        bool _isEnabled;
        float _counter = 0.0f;
        float swipeDelay = 100f;

        float m_desiredAngle;
        Vector3 m_swipe;
        Coroutine m_swipeCheck;

        /// METHODS
        internal void Init() {
            // Atan2(x, y) measures from the up axis toward +x, so the default (1, 0) gives 90 and
            // (0, 1) gives 0; CheckSwipeDirection uses the same form.
            m_desiredAngle = Mathf.Atan2(_desiredSwipe.x, _desiredSwipe.y) * Mathf.Rad2Deg;
        }

        /// METHODS	

        public override void ResetAction () {
            base.ResetAction();

            _counter = 0.0f;
            Stop();
        }

        public override void Act (TriggerState state)
        {
            base.Act (state);

            if (state == TriggerState.Start && !_isEnabled) {
                // StartCoroutine runs SwipeCheck up to its first yield before returning, so
                // _isEnabled is already true and a repeated Start is ignored.
                m_swipeCheck = StartCoroutine(SwipeCheck());
            }
            if (state == TriggerState.Stop && _isEnabled) {
                Stop();
            }
        }

        /// Coroutines for checking the swipe.
        IEnumerator SwipeCheck() {
            _isEnabled = true;
            // Each check has swipeDelay seconds for its swipe.
            _counter = 0.0f;

            // emit submit progress
            Progress progress = new Progress(0, 1, 0);
            SubmitProgress(progress);

            while (_counter < swipeDelay) {
                // a swipe occured
                if(CheckSwipeDirection()) {
                    // emit submit progress
                    progress = new Progress(0, 1, 1);
                    SubmitProgress(progress);

                    onCompleted();
                    _isCompleted = true;
                    _isEnabled = false;
                    yield break;
                }

                yield return null;
                _counter += Time.deltaTime;
            }

            // Reached only when time runs out without a matching swipe; the action stays
            // incomplete until a new Start.
            _isEnabled = false;
        }

        void SubmitProgress(Progress progress) {
            onAct(progress);
        }

        void Stop() {
            if (m_swipeCheck != null) {
                StopCoroutine(m_swipeCheck);
                m_swipeCheck = null;
            }
            _isEnabled = false;
        }

        bool CheckSwipeDirection() {
            if (Input.touchCount > 0) {
                m_swipe = Input.GetTouch (0).deltaPosition;


                // Example with defaults: delta (30, 0) gives angle 90 and speed 30, passing both
                // checks; (5, 0) fails on speed, and (20, 20) gives 45, outside the 20-degree
                // window.
                float angle = Mathf.Atan2 (m_swipe.x, m_swipe.y) * Mathf.Rad2Deg;
                float speed = m_swipe.magnitude;

                // check speed
                if (speed < _speed) {
                    return false;
                }

                // check angle, the short way round, so a desired angle near 180 accepts both sides
                if (Mathf.Abs(Mathf.DeltaAngle(m_desiredAngle, angle)) < _offset) {
                    return true;
                }
            }
            return false;
        }
    }
}
