/*
 * Move skill for the Fairy hero; its effect step does nothing.
 */
using UnityEngine;
using item;
using other;
using game;
using so;

namespace skill
{
    public class Hero_Fairy_Move_Skill : HeroMove_Skill
    {
        protected override void SkillTakeEffect()
        {
        }
    }
}
