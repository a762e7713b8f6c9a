// Stand-in for DOTween's modules (DG.Tweening; DOTweenModuleUI, DOTweenModuleSprite,
// DOTweenModuleAudio, and the TextMeshPro one through Graphic): the RectTransform, Graphic, CanvasGroup,
// SpriteRenderer and AudioSource shortcuts the game calls, each a tween whose target is the component.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            var tween = new TweenerCore<Vector2, Vector2, VectorOptions>(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration, v => v, (s, e, t) =>
            {
                Vector2 v = Vector2.LerpUnclamped(s, e, t);
                return snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v;
            });
            return TweenManager.Add(tween, target);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return AnchorAxis(target, 0, endValue, duration, snapping);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return AnchorAxis(target, 1, endValue, duration, snapping);
        }

        /// <summary>Fades the alpha only; the other channels keep the colour's current values.</summary>
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration)
        {
            return DOTweenModuleSprite.Fade(() => target.color, x => target.color = x, endValue, duration, target);
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration)
        {
            var tween = new TweenerCore<Color, Color, ColorOptions>(() => target.color, x => target.color = x, endValue, duration, v => v, Color.LerpUnclamped);
            return TweenManager.Add(tween, target);
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var tween = new TweenerCore<float, float, FloatOptions>(() => target.alpha, x => target.alpha = x, endValue, duration, v => v, (s, e, t) => s + (e - s) * t);
            return TweenManager.Add(tween, target);
        }

        static TweenerCore<Vector2, Vector2, VectorOptions> AnchorAxis(RectTransform target, int axis, float endValue, float duration, bool snapping)
        {
            var end = new Vector2();
            end[axis] = endValue;
            var tween = new TweenerCore<Vector2, Vector2, VectorOptions>(() => target.anchoredPosition, x => target.anchoredPosition = x, end, duration, v => v, (s, e, t) =>
            {
                Vector2 v = target.anchoredPosition;
                float x = s[axis] + (e[axis] - s[axis]) * t;
                v[axis] = snapping ? Mathf.Round(x) : x;
                return v;
            });
            return TweenManager.Add(tween, target);
        }
    }

    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return Fade(() => target.color, x => target.color = x, endValue, duration, target);
        }

        internal static TweenerCore<Color, Color, ColorOptions> Fade(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration, Object target)
        {
            var end = new Color(0, 0, 0, endValue);
            var tween = new TweenerCore<Color, Color, ColorOptions>(getter, setter, end, duration, v => v, (s, e, t) =>
            {
                Color c = getter();
                c.a = s.a + (e.a - s.a) * t;
                return c;
            });
            return TweenManager.Add(tween, target);
        }
    }

    public static class DOTweenModuleAudio
    {
        /// <summary>Fades the volume to endValue, kept within 0..1.</summary>
        public static TweenerCore<float, float, FloatOptions> DOFade(this AudioSource target, float endValue, float duration)
        {
            endValue = Mathf.Clamp01(endValue);
            var tween = new TweenerCore<float, float, FloatOptions>(() => target.volume, x => target.volume = x, endValue, duration, v => v, (s, e, t) => s + (e - s) * t);
            return TweenManager.Add(tween, target);
        }
    }
}
