// Stand-in for DOTween (DG.Tweening, DOTween.dll): DOTween.To, the Ease values the game uses and
// the tween manager that advances every playing tween once a frame from Engine.Updated (game
// time, or unscaled time for SetUpdate(true)) and forgets them all on Engine.ResetDone.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InSine,
        InQuad,
        OutQuad,
        InOutQuad,
        OutCubic
    }

    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenManager.Add(new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration, v => v, (s, e, t) => s + (e - s) * t), null);
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return TweenManager.Add(new TweenerCore<int, int, NoOptions>(getter, setter, endValue, duration, v => v, (s, e, t) => Mathf.RoundToInt(s + (e - s) * t)), null);
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return TweenManager.Add(new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration, v => v, Color.LerpUnclamped), null);
        }
    }

    /// <summary>Every live tween in creation order; each starts playing at once and is first advanced on the next update.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            Engine.Updated += Update;
            Engine.ResetDone += Clear;
        }

        internal static T Add<T>(T tween, UnityEngine.Object target) where T : Tween
        {
            tween.target = target;
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Kills every live tween of the target; the number killed.</summary>
        internal static int Kill(UnityEngine.Object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || !ReferenceEquals(t.target, target)) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }

        static void Update()
        {
            if (tweens.Count == 0) return;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || !t.playing) continue;
                t.Advance(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active);
        }

        static void Clear()
        {
            foreach (Tween t in tweens) t.active = false;
            tweens.Clear();
        }
    }
}
