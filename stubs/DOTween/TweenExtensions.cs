// Stand-in for DOTween (DG.Tweening, DOTween.dll): the chained settings (SetEase, SetUpdate,
// OnComplete) and the controls (Kill, IsActive, Pause, Restart) the game calls on a tween. Like
// DOTween's safe mode, a null or killed tween is ignored.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active) t.ease = ease;
            return t;
        }

        /// <summary>True: the tween runs on unscaled time, so it moves while Time.timeScale is 0.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null && t.active) t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete, it first jumps to its end and calls onComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            t?.Kill(complete);
        }

        /// <summary>False for a null, killed or completed tween.</summary>
        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.playing = false;
            return t;
        }

        /// <summary>Back to the start value and playing again (no tween here has a delay to include).</summary>
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            t?.Restart();
        }
    }
}
