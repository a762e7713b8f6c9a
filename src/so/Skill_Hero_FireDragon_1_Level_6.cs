/*
 * Description interleaves MaxIgniteLevel, IgniteDamage and GiveIgniteLevel with strings[0] to
 * strings[3], so strings needs four entries; the defaults are 10, 300 and 2.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_FireDragon_1_Level_6:SkillDetail
    {
        public override string Description=> $"{strings[0]}{MaxIgniteLevel}{strings[1]}{IgniteDamage}{strings[2]}{GiveIgniteLevel}{strings[3]}";

        public int MaxIgniteLevel = 10;

        public int IgniteDamage = 300;
        
        public int GiveIgniteLevel = 2;
    }
}
