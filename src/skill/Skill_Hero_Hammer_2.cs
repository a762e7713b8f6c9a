/*
 * Passive hammer skill that raises the hero's Hammer_Power scaling as levels are set. Levels 1 and
 * 4 raise the attack gained per power point, and level 3 raises the heal per power point.
 */
using so;

namespace skill
{
    public class Skill_Hero_Hammer_2 : Skill_Hero_Hammer<Skill_Hero_Hammer_2_Data>
    {
        /// <summary>
        /// Read from the hero each time, so the bonuses go on its current Hammer_Power.
        /// </summary>
        private hero.Hammer_Power hammerPower => tHero.hammerPower;

        protected override void LoadThing()
        {
        }

        protected override void SetLevel_1()
        {
            hammerPower.EachLevelAtk += data.Level_1.EachPowerPointAtk;
        }

        protected override void SetLevel_3()
        {
            hammerPower.EachLevelHeal += data.Level_3.EachPowerPointHeal;
        }

        protected override void SetLevel_4()
        {
            hammerPower.EachLevelAtk += data.Level_1.EachPowerPointAtk;
        }
    }
}
