namespace buff
{
    /// <summary>
    /// Float with an added ExtraValue and a multiplier from ExtraRate, the float form of
    /// EventExtraInt. Setting either extra raises valueChange; setting Value does not.
    /// </summary>
    public class EventExtraFloat : EventFloat
    {
        private float _extraValue = 0;
        private float _extraRate = 0;

        private float Rate
        {
            // ExtraRate is a fraction: 0.25 gives a multiplier of 1.25, and 0 leaves the value
            // unchanged.
            get { return 1 + ExtraRate; }
        }

        public float ExtraValue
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

        public float FinalValue
        {
            // Value 10, ExtraValue -2 and ExtraRate 0.5 give 8 * 1.5 = 12.
            get => (Value + ExtraValue) * Rate;
        }

        public EventExtraFloat(float baseValue) : base(baseValue)
        {
        }

        /// <summary>
        /// Clears both extras without raising valueChange, so a listener may call it from its own
        /// change handler.
        /// </summary>
        public void ResetValue()
        {
            _extraValue = 0;
            _extraRate = 0;
        }

        public override void Reset()
        {
            // Fields are cleared directly, so no change event fires before the listeners are
            // removed.
            _extraValue = 0;
            _extraRate = 0;
            base.Reset();
        }
    }
}
