namespace so
{
    /// <summary>
    /// A level entry that raises damage by a percentage.
    /// </summary>
    [System.Serializable]
    public class DamageRateSkill : SkillDetail
    {
        /// <summary>
        /// In percent, e.g. 20 for +20%.
        /// </summary>
        public int ExtraDamageRate;

        /// <summary>
        /// ExtraDamageRate as a fraction for an ExtraRate multiplier: 20 gives 0.2.
        /// </summary>
        public float ExtraRate => ExtraDamageRate.percent();
    }
}
