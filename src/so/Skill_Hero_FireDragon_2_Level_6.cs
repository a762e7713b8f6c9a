/*
 * Description wraps extraLevel, which defaults to 2, in strings[0] and strings[1].
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_FireDragon_2_Level_6:SkillDetail
    {
        public override string Description=> $"{strings[0]}{extraLevel}{strings[1]}";
        
        public int extraLevel = 2;
    }
}
