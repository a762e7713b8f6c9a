using System;

namespace so
{
    /// <summary>
    /// Takes Time seconds off the cooldown, once at level 1 and again at level 4.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Alice_3_Level_1 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }
}
