/*
 * Adds nothing to DefSkill; level six only gets its own serializable type.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Hammer_3_Level_6:DefSkill
    {

    }
}
