using System;

namespace so
{
    /// <summary>
    /// Takes Time seconds off the cooldown.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Alice_3_Level_4 : TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }
}
