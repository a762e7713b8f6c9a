// Stand-in for DOTween (DG.Tweening.Core.Easing, DOTween.dll): the ease formulas, progress 0..1 in
// and eased progress out (own plain formulas for the eases the game uses).
using System;

namespace DG.Tweening.Core.Easing
{
    internal static class EaseCurves
    {
        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0) return 0;
            if (t >= 1) return 1;
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.InQuad:
                    return t * t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.OutCubic:
                    float u = 1f - t;
                    return 1f - u * u * u;
                default:
                    return t * (2f - t);
            }
        }
    }
}
