namespace so
{
    /// <summary>
    /// Base for the six-level hero skills: each skill's data exposes its level entries through
    /// Level1 to Level6.
    /// </summary>
    public class HeroSkillData : SkillData
    {
        public virtual SkillDetail Level1 { get; }
        public virtual SkillDetail Level2 { get; }
        public virtual SkillDetail Level3 { get; }
        public virtual SkillDetail Level4 { get; }
        public virtual SkillDetail Level5 { get; }
        public virtual SkillDetail Level6 { get; }
    }
}
