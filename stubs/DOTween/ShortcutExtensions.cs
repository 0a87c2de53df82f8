// Stand-in for DOTween (DG.Tweening): shortcut tweens on Transform and Material, DOPause and DOKill.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
        {
            return TweenEngine.Col(target, () => target.GetColor(property), c => target.SetColor(property, c), endValue, duration);
        }

        public static Tweener DOFade(this Material target, float endValue, float duration)
        {
            return TweenEngine.Alpha(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            return TweenEngine.Float(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return TweenEngine.Vec3(target, () => target.localPosition, v => target.localPosition = v, _ => endValue, duration,
                snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.localPosition, v => target.localPosition = v, 2, endValue, duration, snapping);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return TweenEngine.Vec3(target, () => target.position, v => target.position = v, _ => endValue, duration, snapping);
        }

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, () => target.position, v => target.position = v, 2, endValue, duration, snapping);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return TweenEngine.Vec3(target, () => target.localEulerAngles, v => target.localEulerAngles = v,
                a => mode == RotateMode.FastBeyond360 ? endValue : Shortest(a, endValue), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return TweenEngine.Vec3(target, () => target.eulerAngles, v => target.eulerAngles = v,
                a => mode == RotateMode.FastBeyond360 ? endValue : Shortest(a, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return TweenEngine.Vec3(target, () => target.localScale, v => target.localScale = v, _ => endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 1, endValue, duration);
        }

        public static Tweener DOScaleZ(this Transform target, float endValue, float duration)
        {
            return Axis(target, () => target.localScale, v => target.localScale = v, 2, endValue, duration);
        }

        public static int DOPause(this Component target)
        {
            return TweenEngine.Pause(target);
        }

        /// <summary>
        /// Takes no complete argument: Unity's DOTween DOKill has an optional one that completes
        /// the tweens before killing them, and here they are only killed.
        /// </summary>
        public static int DOKill(this Component target)
        {
            return TweenEngine.Kill(target);
        }

        public static int DOPause(this Material target)
        {
            return TweenEngine.Pause(target);
        }

        public static int DOKill(this Material target)
        {
            return TweenEngine.Kill(target);
        }

        // One axis (1 y, 2 z) of a Vector3 property, the others kept as they are at each step.
        static Tweener Axis(Transform target, DOGetter<Vector3> get, DOSetter<Vector3> set, int axis, float endValue, float duration,
            bool snapping = false)
        {
            return TweenEngine.Float(target, () => axis == 1 ? get().y : get().z, v =>
            {
                Vector3 p = get();
                if (axis == 1) p.y = v; else p.z = v;
                set(p);
            }, endValue, duration, snapping);
        }

        // RotateMode.Fast: each Euler angle turns the shorter way to its end value (FastBeyond360 turns all the way to it).
        static Vector3 Shortest(Vector3 from, Vector3 to)
        {
            return new Vector3(from.x + Delta(from.x, to.x), from.y + Delta(from.y, to.y), from.z + Delta(from.z, to.z));
        }

        static float Delta(float a, float b)
        {
            float d = (b - a) % 360;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }
    }
}
