/*
 * Description puts ExtraDamageRate after strings[0] and Time after strings[1], ending with
 * strings[2], so three strings are needed.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Hammer_1_Level_3:TimeSkill
    {
        public int ExtraDamageRate;
        public override string Description => $"{strings[0]}{ExtraDamageRate}{strings[1]}{Time}{strings[2]}";
    }
}
