/*
 * Stand-in for DOTween (DG.Tweening): the tweens the game starts move their target over game time,
 * stepped by the engine stand-in each frame, and call OnComplete at the end. The chain calls are
 * extension methods that accept a null tween, as DOTween's do. A tween whose target is destroyed
 * stops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InExpo, OutQuad }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool paused, begun;
        internal TweenCallback onComplete;
        internal Action begin;
        internal Action<float> apply;
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T Pause<T>(this T t) where T : Tween { if (t != null) t.paused = true; return t; }
    }

    internal static class TweenRunner
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener To(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            var t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
            tweens.Add(t);
            return t;
        }

        internal static void Step(float dt)
        {
            foreach (var t in tweens.ToList())
            {
                if (t.paused) continue;
                if (t.target == null) { tweens.Remove(t); continue; }
                t.elapsed += dt;
                if (t.elapsed < t.delay) continue;
                if (!t.begun) { t.begun = true; t.begin(); }
                float p = t.duration <= 0 ? 1 : Math.Min(1, (t.elapsed - t.delay) / t.duration);
                t.apply(Eased(t.ease, p));
                if (p >= 1)
                {
                    tweens.Remove(t);
                    UnityEngine.Engine.Safe(() => t.onComplete?.Invoke());
                }
            }
        }

        static float Eased(Ease ease, float p)
        {
            if (p >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InExpo: return p <= 0 ? 0 : (float)Math.Pow(2, 10 * (p - 1));
                default: return 1 - (1 - p) * (1 - p);
            }
        }

        internal static Tweener Move(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
        {
            Vector3 from = Vector3.zero, to = Vector3.zero;
            return To(t, duration, () => { from = get(); to = end(from); }, p => set(Vector3.Lerp(from, to, p)));
        }

        internal static Tweener Shake(Transform t, float duration, Vector3 strength, int vibrato, Func<Vector3> get, Action<Vector3> set)
        {
            Vector3 from = Vector3.zero;
            var random = new System.Random();
            return To(t, duration, () => from = get(), p =>
            {
                if (p >= 1) { set(from); return; }
                float s = (1 - p) * (float)(random.NextDouble() * 2 - 1);
                set(from + new Vector3(strength.x * s, strength.y * s, strength.z * s));
            });
        }

        internal static Tweener Fade(UnityEngine.Object target, float endValue, float duration, Func<float> get, Action<float> set)
        {
            float from = 0;
            return To(target, duration, () => from = get(), p => set(Mathf.Lerp(from, endValue, p)));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return TweenRunner.Move(t, duration, () => t.position, v => t.position = v, v => endValue);
        }
        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return TweenRunner.Move(t, duration, () => t.position, v => t.position = v, v => new Vector3(endValue, v.y, v.z));
        }
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return TweenRunner.Move(t, duration, () => t.position, v => t.position = v, v => new Vector3(v.x, endValue, v.z));
        }
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return TweenRunner.Move(t, duration, () => t.localPosition, v => t.localPosition = v, v => endValue);
        }
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return TweenRunner.Move(t, duration, () => t.localPosition, v => t.localPosition = v, v => new Vector3(endValue, v.y, v.z));
        }
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return TweenRunner.Move(t, duration, () => t.localPosition, v => t.localPosition = v, v => new Vector3(v.x, endValue, v.z));
        }
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return TweenRunner.Move(t, duration, () => t.localScale, v => t.localScale = v, v => endValue);
        }
        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            return TweenRunner.Move(t, duration, () => t.rotation.eulerAngles, v => t.rotation = Quaternion.Euler(v), v => endValue);
        }
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            return TweenRunner.Shake(t, duration, strength, vibrato, () => t.localPosition, v => t.localPosition = v);
        }
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return TweenRunner.Shake(t, duration, strength, vibrato, () => t.rotation.eulerAngles, v => t.rotation = Quaternion.Euler(v));
        }
        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return TweenRunner.Fade(g, endValue, duration, () => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a));
        }
        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration)
        {
            return TweenRunner.Fade(g, endValue, duration, () => g.alpha, a => g.alpha = a);
        }
    }
}
