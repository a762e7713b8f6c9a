namespace so
{
    /// <summary>
    /// A level entry that gives seconds: a shorter cooldown, a longer effect.
    /// </summary>
    [System.Serializable]
    public class TimeSkill : SkillDetail
    {
        public float Time;
    }
}
