// Stand-in for the DOTween tweening plug-in (DG.Tweening): Transform.DOScale with SetUpdate, tweened over frames.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// A running tween. Tweens advance at the end of each Engine.Step (no hidden object), by
    /// Time.deltaTime, or Time.unscaledDeltaTime after SetUpdate(true), with DOTween's default
    /// OutQuad ease, and end exactly on the end value. A tween whose target is destroyed stops.
    /// Engine.Reset drops all tweens.
    /// </summary>
    public class Tween
    {
        internal bool isIndependentUpdate;
    }

    public class Tweener : Tween
    {
        static readonly List<Tweener> _running = new List<Tweener>();

        readonly Transform _target;
        readonly Vector3 _from;
        readonly Vector3 _to;
        readonly float _duration;
        float _elapsed;

        static Tweener()
        {
            Engine.FrameEnded += UpdateAll;
            Engine.Resetting += _running.Clear;
        }

        internal Tweener(Transform target, Vector3 to, float duration)
        {
            _target = target;
            _from = target.localScale;
            _to = to;
            _duration = duration;
            _running.Add(this);
        }

        static void UpdateAll()
        {
            foreach (Tweener tween in _running.ToArray())
            {
                if (!tween.Advance())
                {
                    _running.Remove(tween);
                }
            }
        }

        // False once the tween is over.
        bool Advance()
        {
            if (_target == null)
            {
                return false;
            }
            _elapsed += isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
            if (_elapsed >= _duration)
            {
                _target.localScale = _to;
                return false;
            }
            float t = _elapsed / _duration;
            t = t * (2f - t);
            _target.localScale = Vector3.Lerp(_from, _to, t);
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, endValue, duration);
        }
    }

    public static class TweenSettingsExtensions
    {
        // true: runs on unscaled time, so it plays while Time.timeScale is 0.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }
    }
}
