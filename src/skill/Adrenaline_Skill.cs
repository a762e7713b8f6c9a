/*
 * Defines a skill whose effect step looks up the owner's Buffable component.
 */
using buff;
using data;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    public class Adrenaline_Skill : BaseSkill
    {
        protected override void SkillTakeEffect()
        {
            AGOwner.GetComponent<Buffable>();
        }
    }
}
