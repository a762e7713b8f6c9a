using System;

namespace so
{
    /// <summary>
    /// The drone's freeze also slows by SpeedRate percent more.
    /// </summary>
    [Serializable]
    public class Skill_Hero_Alice_1_Level_3 : SkillDetail
    {
        public int SpeedRate;

        public override string Description => $"{strings[0]}{SpeedRate}{strings[1]}";
    }
}
