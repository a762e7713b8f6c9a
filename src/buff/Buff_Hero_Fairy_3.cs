using hero;
using so;

namespace buff
{
    /// <summary>
    /// The fairy's third skill while it lasts: the hero is in her skill (in_Skill_3), and by the
    /// skill's level her fairies attack faster (level 2 and level 4 extraAtkInterval off the attack
    /// interval), more fairies come out (level 3 extraNum) and they reach further (level 5
    /// extraAtkRange). Level 6 is read by Hero_Fairy itself (every attack a star while this buff
    /// is on). Its time comes from its data; everything is given back when it ends.
    /// </summary>
    public class Buff_Hero_Fairy_3 : UnstackableBuff
    {
        private Hero_Fairy fairy;
        private int level;
        private Skill_Hero_Fairy_3_Data skillData;

        private float extraAtkInterval;
        private int extraNum;
        private float extraAtkRange;

        protected override void BuffDataChange()
        {
            fairy = AGOwner as Hero_Fairy;
            level = data.LocalHeroDataDic.GetHeroData(BaseHero.Hero.data.Name).skill_Level[2];
            skillData = other.Class_Singleton<game.ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Fairy_3") as Skill_Hero_Fairy_3_Data;
        }

        protected override void OnStartBuff()
        {
            // Level effects add up, like the skills' SetLevel: level 4 takes both intervals off.
            extraAtkInterval = 0;
            extraNum = 0;
            extraAtkRange = 0;
            if (level > 1)
            {
                extraAtkInterval += skillData.Level_2.extraAtkInterval;
            }

            if (level > 2)
            {
                extraNum += skillData.Level_3.extraNum;
            }

            if (level > 3)
            {
                extraAtkInterval += skillData.Level_4.extraAtkInterval;
            }

            if (level > 4)
            {
                extraAtkRange += skillData.Level_5.extraAtkRange;
            }

            fairy.in_Skill_3 = true;
            fairy.ExtraCountChange(extraNum);
            fairy.damager.normalCauseDamager.Parameter.AtkInterval -= extraAtkInterval;
            fairy.damager.normalCauseDamager.AtkRange.ExtraValue += extraAtkRange;
        }

        /// <summary>
        /// Takes back exactly what start gave.
        /// </summary>
        protected override void OnStopBuff()
        {
            fairy.in_Skill_3 = false;
            fairy.ExtraCountChange(-extraNum);
            fairy.damager.normalCauseDamager.Parameter.AtkInterval += extraAtkInterval;
            fairy.damager.normalCauseDamager.AtkRange.ExtraValue -= extraAtkRange;
        }
    }
}
