namespace so
{
    /// <summary>
    /// A level entry that changes what a summon skill brings; the skill's data holds the summon
    /// itself.
    /// </summary>
    [System.Serializable]
    public class ExtraSummonSkill : SkillDetail
    {
    }
}
