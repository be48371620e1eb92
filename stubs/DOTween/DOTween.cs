// Replacement for DOTween (DG.Tweening): a small real tween engine, advanced by the engine stand-in's frames.
// Only the members the game calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear, OutQuad }
    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool ignoreTimeScale, started;
        internal object target;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        internal float Total { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal float Eased(float t)
        {
            if (ease == Ease.Linear) return t;
            return t * (2 - t);
        }

        /// <summary>Moves to the given time from the tween's start (after its delay).</summary>
        internal void Goto(float t)
        {
            if (!started) { started = true; if (begin != null) begin(); }
            float p;
            if (duration <= 0) p = 1;
            else
            {
                int loop = (int)Math.Floor(t / duration);
                p = t >= Total ? 1 : (t - loop * duration) / duration;
                if (t >= Total) loop = loops - 1;
                if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1 - p;
            }
            if (apply != null) apply(Eased(Mathf.Clamp01(p)));
        }

        internal bool TargetGone
        {
            get { var o = target as UnityEngine.Object; return !ReferenceEquals(o, null) && !o; }
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        internal Sequence() { ease = Ease.Linear; apply = ApplySequence; }
        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            t.delay += duration;
            items.Add(t);
            duration = items.Max(i => i.delay + i.Total);
            return this;
        }
        void ApplySequence(float p)
        {
            float t = p * duration;
            foreach (var i in items)
                if (t >= i.delay) i.Goto(Math.Min(t - i.delay, i.Total));
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            StandIn.AddFrameHook(Update);
            StandIn.OnReset += () => active.Clear();
        }

        /// <summary>
        /// Both capacities are ignored here, whereas DOTween uses them to size the pools that
        /// tweens and sequences are drawn from.
        /// </summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }
        public static Sequence Sequence() { var s = new Sequence(); active.Add(s); return s; }

        internal static T Add<T>(T t) where T : Tween { active.Add(t); return t; }

        static void Update()
        {
            foreach (var t in active.ToList())
            {
                if (t.TargetGone) { active.Remove(t); continue; }
                t.elapsed += t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                if (t.elapsed < t.delay) continue;
                float time = t.elapsed - t.delay;
                t.Goto(Math.Min(time, t.Total));
                if (time >= t.Total)
                {
                    active.Remove(t);
                    if (t.onComplete != null) t.onComplete();
                }
            }
        }

        internal static int Kill(object target)
        {
            return active.RemoveAll(t => t.target == target);
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Tween { duration = delay, onComplete = callback, ignoreTimeScale = ignoreTimeScale });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t) { DOTween.active.Remove(t); }
    }

    public static class ShortcutExtensions
    {
        static Tweener Color(object target, Func<Color> get, Action<Color> set, Color end, float duration)
        {
            var from = new Color();
            return DOTween.Add(new Tweener { target = target, duration = duration, begin = () => from = get(), apply = p => set(UnityEngine.Color.LerpUnclamped(from, end, p)) });
        }
        public static Tweener DOColor(this Graphic target, Color endValue, float duration) { return Color(target, () => target.color, c => target.color = c, endValue, duration); }
        public static Tweener DOColor(this Material target, Color endValue, float duration) { return Color(target, () => target.color, c => target.color = c, endValue, duration); }
        public static Tweener DOColor(this Light target, Color endValue, float duration) { return Color(target, () => target.color, c => target.color = c, endValue, duration); }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var from = Vector3.zero;
            return DOTween.Add(new Tweener { target = target, duration = duration, begin = () => from = target.position, apply = p => target.position = Vector3.LerpUnclamped(from, endValue, p) });
        }

        /// <summary>Random scale jolts that fade out, ending on the scale it started from.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1)
        {
            // Each frame draws a fresh random offset that is the same on all three axes and
            // shrinks linearly to nothing. DOTween's DOShakeScale instead shakes along random
            // directions at a vibrato rate.
            var from = Vector3.one;
            return DOTween.Add(new Tweener
            {
                target = target, duration = duration, ease = Ease.Linear,
                begin = () => from = target.localScale,
                apply = p => target.localScale = p >= 1 ? from : from + Vector3.one * (UnityEngine.Random.Range(-1f, 1f) * strength * (1 - p))
            });
        }

        /// <summary>
        /// The complete argument is ignored, so matching tweens are only dropped. DOTween with
        /// complete set to true first sends them to their end values.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target); }
    }
}
