/*
 * Description wraps the inherited Time value in strings[0] and strings[1].
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Hammer_3_Level_2:TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";

    }
}
