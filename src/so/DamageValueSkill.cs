namespace so
{
    /// <summary>
    /// A level entry that adds a flat amount of damage.
    /// </summary>
    [System.Serializable]
    public class DamageValueSkill : SkillDetail
    {
        public int ExtraDamageValue;
    }
}
