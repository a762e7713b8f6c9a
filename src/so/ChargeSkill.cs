namespace so
{
    /// <summary>
    /// A level entry that lets a skill hold several charges.
    /// </summary>
    [System.Serializable]
    public class ChargeSkill : SkillDetail
    {
        public int ChargeTimes;
    }
}
