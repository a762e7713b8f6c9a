/*
 * Description wraps the inherited Time value in strings[0] and strings[1].
 */
using System;
using UnityEngine;

namespace so
{
    [System.Serializable]
    public class Skill_Hero_Fighter_3_Level_4:TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }
}
