// Stand-in for DOTween (DG.Tweening.Core, DOTween.dll): the getter and setter delegates and
// TweenerCore, a tweener that moves one value from the getter's start to an end value.
using System;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>T1 is the value's type, T2 how the start and end are kept (the same, or a shake's offsets).</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly DOGetter<T1> getter;
        readonly DOSetter<T1> setter;
        readonly T2 endValue;
        readonly Func<T1, T2> toStart;
        readonly Func<T2, T2, float, T1> evaluate;
        T2 startValue;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2> toStart, Func<T2, T2, float, T1> evaluate)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration < 0 ? 0 : duration;
            this.toStart = toStart;
            this.evaluate = evaluate;
        }

        internal override void Startup() => startValue = toStart(getter());

        internal override void Apply(float easedProgress) => setter(evaluate(startValue, endValue, easedProgress));
    }
}
