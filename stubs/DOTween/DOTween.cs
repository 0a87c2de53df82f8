// Stand-in for DOTween (DG.Tweening): tween types, settings, eases and the engine that advances tweens each frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear = 1,
        OutQuad = 6,
        InOutExpo = 19,
        InBack = 26,
        OutBack = 27
    }

    public enum LoopType
    {
        Yoyo = 1
    }

    public enum RotateMode
    {
        Fast = 0,
        FastBeyond360 = 1
    }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal double elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool paused;
        internal bool started;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;

        protected abstract void Begin();

        protected abstract void Apply(float eased);

        // Returns false once the tween is over (completed or its target destroyed).
        internal bool Step(float dt)
        {
            if (target is UnityEngine.Object o && o == null || target is Component c && c.gameObject == null)
            {
                return false;
            }
            if (paused)
            {
                return true;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed += dt;
            double d = Math.Max(duration, 1e-5f);
            long n = (long)(elapsed / d);
            float frac = (float)((elapsed - n * d) / d);
            bool done = loops >= 0 && n >= Math.Max(loops, 1);
            if (done)
            {
                n = Math.Max(loops, 1) - 1;
                frac = 1;
            }
            float p = loopType == LoopType.Yoyo && n % 2 == 1 ? 1 - frac : frac;
            Apply(Eval(ease, p));
            onUpdate?.Invoke();
            if (done)
            {
                onComplete?.Invoke();
            }
            return !done;
        }

        static float Eval(Ease e, float t)
        {
            const float s = 1.70158f;
            switch (e)
            {
                case Ease.Linear:
                    return t;
                case Ease.InBack:
                    return t * t * ((s + 1) * t - s);
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((s + 1) * t + s) + 1;
                case Ease.InOutExpo:
                    if (t <= 0 || t >= 1)
                    {
                        return t <= 0 ? 0 : 1;
                    }
                    return t < 0.5f ? 0.5f * MathF.Pow(2, 20 * t - 10) : 0.5f * (2 - MathF.Pow(2, -20 * t + 10));
                default:
                    return -t * (t - 2);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class ValueTween<T> : Tweener
    {
        readonly DOGetter<T> get;
        readonly DOSetter<T> set;
        readonly Func<T, T> endFrom;
        readonly Func<T, T, float, T> lerp;
        T from;
        T to;

        internal ValueTween(object target, DOGetter<T> get, DOSetter<T> set, Func<T, T> endFrom, float duration,
            Func<T, T, float, T> lerp)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.endFrom = endFrom;
            this.duration = duration;
            this.lerp = lerp;
            TweenEngine.Add(this);
        }

        protected override void Begin()
        {
            from = get();
            to = endFrom(from);
        }

        protected override void Apply(float eased)
        {
            set(lerp(from, to, eased));
        }
    }

    internal static class TweenEngine
    {
        static readonly List<Tween> live = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked)
            {
                hooked = true;
                UnityEngine.EngineLoop.OnFrame += Update;
                UnityEngine.EngineLoop.Resetting += live.Clear;
            }
            live.Add(t);
        }

        static void Update()
        {
            float dt = UnityEngine.Time.deltaTime;
            foreach (Tween t in live.ToArray())
            {
                // An error kills the tween; the loop logs it and keeps it in Errors.
                bool keep = false;
                UnityEngine.EngineLoop.Guard(() => keep = t.Step(dt));
                if (!keep)
                {
                    live.Remove(t);
                }
            }
        }

        internal static int Pause(object target)
        {
            int n = 0;
            foreach (Tween t in live)
            {
                if (t.target == target && !t.paused)
                {
                    t.paused = true;
                    n++;
                }
            }
            return n;
        }

        internal static int Kill(object target)
        {
            return live.RemoveAll(t => t.target == target);
        }

        internal static void Kill(Tween t)
        {
            live.Remove(t);
        }

        internal static Tweener Float(object target, DOGetter<float> get, DOSetter<float> set, float end, float duration,
            bool snap = false)
        {
            return new ValueTween<float>(target, get, set, _ => end, duration,
                (a, b, t) => snap ? MathF.Round(a + (b - a) * t) : a + (b - a) * t);
        }

        internal static Tweener Vec3(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Func<Vector3, Vector3> endFrom,
            float duration, bool snap = false)
        {
            return new ValueTween<Vector3>(target, get, set, endFrom, duration, (a, b, t) =>
            {
                Vector3 v = Vector3.LerpUnclamped(a, b, t);
                return snap ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;
            });
        }

        internal static Tweener Vec2(object target, DOGetter<Vector2> get, DOSetter<Vector2> set, Vector2 end, float duration,
            bool snap)
        {
            return new ValueTween<Vector2>(target, get, set, _ => end, duration, (a, b, t) =>
            {
                Vector2 v = new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
                return snap ? new Vector2(MathF.Round(v.x), MathF.Round(v.y)) : v;
            });
        }

        internal static Tweener Col(object target, DOGetter<Color> get, DOSetter<Color> set, Color end, float duration)
        {
            return new ValueTween<Color>(target, get, set, _ => end, duration, Color.LerpUnclamped);
        }

        // Tweens the alpha only, leaving the colour's other channels as they are at each step.
        internal static Tweener Alpha(object target, DOGetter<Color> get, DOSetter<Color> set, float end, float duration)
        {
            return Float(target, () => get().a, a =>
            {
                Color c = get();
                c.a = a;
                set(c);
            }, end, duration);
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenEngine.Float(null, getter, setter, endValue, duration);
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t)
        {
            if (t != null)
                TweenEngine.Kill(t);
        }
    }

    /// <summary>
    /// Unlike DOTween, whose setting extensions return a null or inactive tween unchanged, these
    /// assign directly, so a null tween throws a NullReferenceException and a tween that has been
    /// killed or has completed is still changed.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }
}
