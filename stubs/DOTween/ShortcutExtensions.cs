// Stand-in for DOTween (DG.Tweening, DOTween.dll): the Transform shortcuts the game calls (move,
// local move, one-axis moves, scale, rotation and a random position shake), each a tween whose
// target is the transform, and DOKill by target.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Kills the tweens whose target is this component (a shortcut's transform, graphic or group).
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenManager.Kill(target, complete);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Move(() => target.position, x => target.position = x, endValue, duration, snapping, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return MoveAxis(() => target.position, x => target.position = x, 1, endValue, duration, snapping, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Move(() => target.localPosition, x => target.localPosition = x, endValue, duration, snapping, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return MoveAxis(() => target.localPosition, x => target.localPosition = x, 1, endValue, duration, snapping, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Move(() => target.localScale, x => target.localScale = x, endValue, duration, false, target);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            var tween = new TweenerCore<Quaternion, Quaternion, NoOptions>(() => target.rotation, x => target.rotation = x, endValue, duration, v => v, Quaternion.SlerpUnclamped);
            return TweenManager.Add(tween, target);
        }

        /// <summary>
        /// Shakes the local position in the x-y plane and ends back where it started: the time is cut
        /// into vibrato-per-second hops to random offsets, each roughly opposite the last (turned by
        /// up to randomness degrees), of strength length, shrinking to nothing with fadeOut.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            int hops = Math.Max(2, (int)(vibrato * duration));
            randomness = Mathf.Clamp(randomness, 0f, 180f);
            var offsets = new Vector3[hops];
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 0; i < hops - 1; i++)
            {
                if (i > 0) angle += 180f + UnityEngine.Random.Range(-randomness, randomness);
                float length = fadeOut ? strength * (hops - 1 - i) / (hops - 1) : strength;
                offsets[i] = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0) * length;
            }
            offsets[hops - 1] = Vector3.zero;
            var tween = new TweenerCore<Vector3, Vector3[], VectorOptions>(() => target.localPosition, x => target.localPosition = x, offsets, duration,
                v => new[] { v }, (start, hop, t) =>
                {
                    float p = t * hop.Length;
                    int i = Math.Min((int)p, hop.Length - 1);
                    Vector3 from = i == 0 ? Vector3.zero : hop[i - 1];
                    return Snap(start[0] + Vector3.LerpUnclamped(from, hop[i], p - i), snapping);
                });
            tween.ease = Ease.Linear;
            return TweenManager.Add(tween, target);
        }

        internal static TweenerCore<Vector3, Vector3, VectorOptions> Move(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, bool snapping, UnityEngine.Object target)
        {
            var tween = new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, v => v, (s, e, t) => Snap(Vector3.LerpUnclamped(s, e, t), snapping));
            return TweenManager.Add(tween, target);
        }

        /// <summary>Moves one axis; the other axes keep whatever the value holds at each update.</summary>
        internal static TweenerCore<Vector3, Vector3, VectorOptions> MoveAxis(DOGetter<Vector3> getter, DOSetter<Vector3> setter, int axis, float endValue, float duration, bool snapping, UnityEngine.Object target)
        {
            var end = new Vector3();
            end[axis] = endValue;
            var tween = new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, end, duration, v => v, (s, e, t) =>
            {
                Vector3 v = getter();
                float x = s[axis] + (e[axis] - s[axis]) * t;
                v[axis] = snapping ? Mathf.Round(x) : x;
                return v;
            });
            return TweenManager.Add(tween, target);
        }

        static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
    }
}
