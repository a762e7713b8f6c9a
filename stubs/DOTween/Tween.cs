// Stand-in for DOTween (DG.Tweening, DOTween.dll): Tween and Tweener, a tween's clock, ease,
// callbacks and life (start value read on the first update, onUpdate each update, onComplete at
// the end, killed after completing, safe stop when its target is destroyed or a value throws).
using System;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        public TweenCallback onComplete;
        public TweenCallback onUpdate;

        internal Ease ease = Ease.OutQuad;
        internal bool isIndependentUpdate;
        internal float duration;
        internal float elapsed;
        internal bool active = true;
        internal bool playing = true;
        internal bool started;
        /// <summary>The object a shortcut tweens; a tween whose target was destroyed stops.</summary>
        internal UnityEngine.Object target;

        /// <summary>Reads the start value from the getter.</summary>
        internal abstract void Startup();

        /// <summary>Sets the value at the given eased progress (0 start, 1 end).</summary>
        internal abstract void Apply(float easedProgress);

        bool TargetDestroyed => !ReferenceEquals(target, null) && !target;

        /// <summary>One update of the manager: deltaTime is scaled or unscaled as the tween asks.</summary>
        internal void Advance(float deltaTime)
        {
            if (TargetDestroyed)
            {
                active = false;
                return;
            }
            if (!started && !TryStart()) return;
            elapsed += deltaTime;
            bool done = elapsed >= duration - 0.00001f;
            if (done) elapsed = duration;
            if (!TryApply()) return;
            Call(onUpdate);
            if (done && active && elapsed >= duration)
            {
                active = false;
                Call(onComplete);
            }
        }

        internal void Kill(bool complete)
        {
            if (!active) return;
            if (complete && !TargetDestroyed && (started || TryStart()))
            {
                elapsed = duration;
                if (TryApply())
                {
                    active = false;
                    Call(onUpdate);
                    Call(onComplete);
                }
            }
            active = false;
        }

        internal void Restart()
        {
            if (!active) return;
            elapsed = 0;
            playing = true;
            if (started && !TargetDestroyed) TryApply();
        }

        bool TryStart()
        {
            try
            {
                Startup();
                started = true;
                return true;
            }
            catch (Exception e)
            {
                SafeStop(e);
                return false;
            }
        }

        bool TryApply()
        {
            try
            {
                Apply(EaseCurves.Evaluate(ease, duration > 0 ? elapsed / duration : 1f));
                return true;
            }
            catch (Exception e)
            {
                SafeStop(e);
                return false;
            }
        }

        void SafeStop(Exception e)
        {
            active = false;
            UnityEngine.Debug.LogWarning("DOTween safe mode: a tween's target or value could not be reached, the tween was killed ► " + e.Message);
        }

        static void Call(TweenCallback callback)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("DOTween safe mode: an error inside a tween callback was taken care of ► " + e);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }
}
