namespace so
{
    /// <summary>
    /// A level entry that adds max hp.
    /// </summary>
    [System.Serializable]
    public class HpSkill : SkillDetail
    {
        public int ExtraHp;
    }
}
