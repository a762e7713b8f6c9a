/*
 * Fighter's charge skill that feeds JiYiPoint. One second after setup it starts adding a point
 * every Cd.FinalValue seconds, and each cast adds one more. Casting needs a charge and the hero
 * not at its maximum points. Levels 2 and 5 shorten the cooldown.
 */
using game;
using UnityEngine;

namespace skill
{
    public class Skill_Hero_Fighter_2 : Skill_Hero_Fighter<so.Skill_Hero_Fighter_2_Data>
    {
        protected override bool SkillCanUse => base.SkillCanUse && CurrentChargeTimes > 0 && !tHero.isMaxPoint;

        protected override void DataInit()
        {
            base.DataInit();
            tHero.DelayExecute(1, () =>
            {
                // Cd.FinalValue is evaluated once, when this call is made one second after setup.
                tHero.LoopDelayExecute(Cd.FinalValue, () =>
                 {
                     tHero.AddJiYiPoint(1);
                 });
            });
        }

        protected override void SetLevel_2()
        {
            Cd.ExtraValue -= data.Level_2.Time;
        }

        protected override void SetLevel_5()
        {
            Cd.ExtraValue -= data.Level_5.Time;
        }

        protected override void SkillTakeEffect()
        {
            tHero.AddJiYiPoint(1);
        }

        protected override void CheckSkillUse()
        {

        }
    }
}
