namespace plug
{
    /// <summary>
    /// The damage of a skill: its own parameter, attack and search, dealt through the damager of
    /// whoever uses the skill.
    /// </summary>
    public class SkillCauseDamager : CauseDamager
    {
        public SkillCauseDamager(DamagerParameter parameter) : base(parameter)
        {
        }
    }
}
