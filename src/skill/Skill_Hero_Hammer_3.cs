/*
 * Hammer skill that runs the soldier's third skill when cast. It can be used only while the hero
 * is enabled and able to teleport out, and levels 1 and 4 shorten its cooldown.
 */
using data;
using other;
using so;

namespace skill
{
    public class Skill_Hero_Hammer_3 : Skill_Hero_Hammer<Skill_Hero_Hammer_3_Data>
    {
        protected override bool SkillCanUse => base.SkillCanUse && hero.Enable && hero.heroCanTeleOut;


        protected override void DataInit()
        {
            // Base data setup is run 0.1 seconds later rather than at once.
            AGOwner.DelayExecute(0.1f, base.DataInit);
        }

        protected override void LoadThing()
        {
        }

        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_3()
        {
        }

        protected override void SetLevel_4()
        {
            Cd.ExtraValue -= data.Level_4.Time;
        }

        protected override void SkillTakeEffect()
        {
            tHero.soldier.Skill_3();
        }
    }
}
