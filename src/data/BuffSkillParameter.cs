namespace data
{
    /// <summary>
    /// Handed to Buff_Skill.SetUp; no skill reads a value from it yet.
    /// </summary>
    [System.Serializable]
    public class BuffSkillParameter
    {
    }
}
