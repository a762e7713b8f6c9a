/*
 * Description wraps helPoint, which defaults to 10, in strings[0] and strings[1].
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_FireDragon_2_Level_3:SkillDetail
    {
        public override string Description=> $"{strings[0]}{helPoint}{strings[1]}";

        public int helPoint = 10;
    }
}
