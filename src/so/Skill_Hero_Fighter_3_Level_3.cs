/*
 * Description wraps extraSpeed in strings[0] and strings[1], so strings needs two entries.
 */
using System;
using UnityEngine;

namespace so
{
    [System.Serializable]
    public class Skill_Hero_Fighter_3_Level_3 : SkillDetail
    {
        public override string Description => $"{strings[0]}{extraSpeed}{strings[1]}";
        /// <summary>
        /// 70 is only the default; a serialized value replaces it.
        /// </summary>
        public float extraSpeed =70;
    }
}
