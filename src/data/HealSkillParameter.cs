namespace data
{
    /// <summary>
    /// Handed to Heal_Skill.SetUp; no skill reads a value from it yet.
    /// </summary>
    [System.Serializable]
    public class HealSkillParameter
    {
    }
}
