/*
 * Counts up to Timer seconds while active and completes the action when the count reaches it. A
 * Start trigger begins a per-frame coroutine that reports the count against Timer every frame; a
 * Stop trigger halts it but keeps the count, and ResetAction halts it and clears the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;

namespace Assets.PrinsesCastleStory.Scripts.Modules.Objectives.Views
{
    /// <summary>
    /// Timer action view.
    /// </summary>
    public class TimerActionView : BaseActionView
    {
        /// CONST

        /// VAR
        public float Timer;

        bool _isEnabled;
        float _counter = 0.0f;
        Coroutine m_counting;

        /// METHODS
        internal void Init() {
        }

        public override void ResetAction () {
            base.ResetAction();

            _counter = 0.0f;
            Stop();
        }

        public override void Act (TriggerState state)
        {
            base.Act (state);

            if (state == TriggerState.Start && !_isEnabled) {
                // A Stop followed by a Start resumes from the kept _counter, since only
                // ResetAction sets it back to 0.
                m_counting = StartCoroutine(Counting());
            }
            if (state == TriggerState.Stop && _isEnabled) {
                Stop();
            }
        }

        /// Coroutine that counts _counter up to Timer, reporting progress each frame.
        IEnumerator Counting() {
            _isEnabled = true;

            // emit submit progress
            Progress progress = new Progress(0, Timer, _counter);
            SubmitProgress(progress);

            while (_counter < Timer) {
                if(_isEnabled) {
                    // The count can pass Timer by up to one frame: with Timer 2, 1.99 plus a 0.033
                    // s frame reports 2.023.
                    _counter += Time.deltaTime;
                }
                // emit submit progress
                progress = new Progress(0, Timer, _counter);
                SubmitProgress(progress);

                if(_counter >= Timer) {
                    _isCompleted = true;
                }
                yield return null;
            }

            // emit submit progress
            progress = new Progress(0, Timer, _counter);
            // With Timer 0 or less the loop is skipped, and this report and onCompleted happen
            // before StartCoroutine returns.
            SubmitProgress(progress);

            // onComplete
            onCompleted();
            _isEnabled = false;
            StopCoroutine (Counting ());
        }

        void SubmitProgress(Progress progress) {
            onAct(progress);
        }

        void Stop() {
            if (m_counting != null) {
                StopCoroutine(m_counting);
                m_counting = null;
            }
            _isEnabled = false;
        }
    }
}
