/*
 * Description returns translateText, or an empty string when it is null.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Hammer_2_Level_6:SkillDetail
    {
        public override string Description => $"{translateText??""}";

    }
}
