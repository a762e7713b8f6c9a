namespace so
{
    /// <summary>
    /// A level entry that adds extra damage in percent.
    /// </summary>
    [System.Serializable]
    public class ExtraDamageRateSkill : SkillDetail
    {
        public int ExtraDamageRate;
    }
}
