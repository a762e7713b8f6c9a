/*
 * Observable value wrappers. ChangeValue holds a getter and setter pair, either supplied by the
 * caller or closed over a private local in the value constructors, plus a valueChange event.
 * Setting Value does not raise the event. EventExtraInt raises it when its extra value or rate
 * changes and computes FinalValue as (base + extra) × (1 + rate). Reset removes all listeners, and
 * EventExtraInt also zeroes its extras.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.Events;

namespace buff
{
    public abstract class ChangeValue<T>
    {
        protected ChangeValue(DOGetter<T> getter, DOSetter<T> setter)
        {
            Getter = getter;
            Setter = setter;
            valueChange = new UnityEvent();
        }

        /// <summary>
        /// The value is captured in a closure local, so Value reads and writes that captured copy
        /// rather than any outside variable.
        /// </summary>
        protected ChangeValue(T value)
        {
            T oriValue = value;
            Getter = () => oriValue;
            Setter = x => oriValue = x;
            valueChange = new UnityEvent();
        }

        public UnityEvent valueChange;
        protected DOGetter<T> Getter;
        protected DOSetter<T> Setter;
        public T Value
        {
            get { return Getter(); }
            set { Setter(value); }
        }

        /// <summary>
        /// The base version does nothing; only EventExtraInt overrides it in the shown code.
        /// </summary>
        protected virtual void SmoothChange(T endValue, float time)
        {
        }

        public virtual void Reset()
        {
            valueChange.RemoveAllListeners();
        }
    }
    
    public class EventSprite : ChangeValue<Sprite>
    {
        public EventSprite(DOGetter<Sprite> getter, DOSetter<Sprite> setter) : base(getter, setter)
        {
        }
    }
    
    public class EventBool : ChangeValue<bool>
    {
        public EventBool(DOGetter<bool> getter, DOSetter<bool> setter) : base(getter, setter)
        {
        }
    }
    
    public class EventFloat : ChangeValue<float>
    {
        public EventFloat(DOGetter<float> getter, DOSetter<float> setter) : base(getter, setter)
        {
        }

        /// <summary>
        /// Replaces the getter, setter and event already set by the base constructor with
        /// equivalent ones over a new local.
        /// </summary>
        protected EventFloat(float value) : base(value)
        {
            float oriValue = value;
            Getter = () => oriValue;
            Setter = x => oriValue = x;
            valueChange = new UnityEvent();
        }
    }

    public class EventInt : ChangeValue<int>
    {
        public EventInt(DOGetter<int> getter, DOSetter<int> setter) : base(getter, setter)
        {
        }

        /// <summary>
        /// Replaces the getter, setter and event already set by the base constructor with
        /// equivalent ones over a new local.
        /// </summary>
        protected EventInt(int value) : base(value)
        {
            int oriValue = value;
            Getter = () => oriValue;
            Setter = x => oriValue = x;
            valueChange = new UnityEvent();
        }
    }

    public class EventExtraInt : EventInt
    {
        private int _extraValue = 0;
        private float _extraRate = 0;

        private float Rate
        {
            // ExtraRate is a fraction added to 1, e.g. 0.25 gives a multiplier of 1.25.
            get { return 1 + ExtraRate; }
        }

        public int ExtraValue
        {
            get => _extraValue;
            set
            {
                _extraValue = value;
                valueChange?.Invoke();
            }
        }

        public float ExtraRate
        {
            get => _extraRate;
            set
            {
                _extraRate = value;
                valueChange?.Invoke();
            }
        }

        public int FinalValue
        {
            // For example, Value 10, ExtraValue 2 and ExtraRate 0.5 give (10 + 2) × 1.5 = 18; the
            // int cast truncates toward zero.
            get => (int) ((Value + ExtraValue) * Rate);
        }

        public int GetFinalValue(int value)
        {
            // Uses the same formula as FinalValue, applied to a caller-supplied base instead of
            // Value.
            return (int) ((value + ExtraValue) * Rate);
        }
        
        public EventExtraInt(int baseValue) : base(baseValue)
        {
        }

        protected override void SmoothChange(int endValue, float time)
        {
            // Tweens ExtraValue through its setter, so valueChange fires on every tween update.
            DOTween.To(() => ExtraValue, x => ExtraValue = x, endValue, time);
        }

        public override void Reset()
        {
            // The backing fields are written directly, so Reset raises no valueChange before the
            // base removes the listeners.
            _extraValue = 0;
            _extraRate = 0;
            base.Reset();
        }
    }
}
