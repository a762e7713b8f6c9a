/*
 * Witch summon whose stats grow with the level of the witch's third skill. ComponentInit reads the
 * Skill_Hero_Witch_3 data and the hero's saved skill level and collects the bonuses level by
 * level. It then applies the attack, defence and max HP extras, while the extra life time goes
 * straight into DeadTime. OnPopObj schedules ImiDie after DeadTime.
 */
using game;
using game.manager;

using hero;

using other;

using so;

using UnityEngine;

using data;

namespace soldier
{
    /// <summary>
    /// 女巫低阶召唤物
    /// </summary>
    public class Soldier_Witch_Minion : SummonSoldier
    {
        private int extraAtk;
        private int extraHp;
        private float extraLiveTime;
        private int extraPDef;

        private int extraMDef;

        private Skill_Hero_Witch_3_Data skillData;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            //获得女巫的skillData数据脚本
            skillData = Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Witch_3") as Skill_Hero_Witch_3_Data;
            HeroData data = LocalHeroDataDic.GetHeroData(BaseHero.Hero.data.Name);

            // Index 2 is the third skill. Levels stack: level 3 applies the level 1, 2 and 3
            // bonuses, and any level of 4 or more applies all four.
            int level = data.skill_Level[2]; //技能的等级

            if (level > 0)
            {
                SetLevel_1();
            }
            if (level > 1)
            {
                SetLevel_2();
            }
            if (level > 2)
            {
                SetLevel_3();
            }
            if (level > 3)
            {
                SetLevel_4();
            }

            // The collected bonuses are applied here in one pass; DeadTime needs no step here
            // because SetLevel_3 changes it directly.
            meleeDamager.normalCauseDamager.Atk.ExtraValue += extraAtk;
            soldierDamageable.mDef.ExtraValue += extraMDef;
            soldierDamageable.pDef.ExtraValue += extraPDef;
            soldierDamageable.AddMaxHp(extraHp);
        }

        private void SetLevel_1()
        {
            extraAtk += skillData.Level_1.ExtraDamageValue;
        }

        private void SetLevel_2()
        {
            extraHp += skillData.Level_2.ExtraHp;
        }

        private void SetLevel_3()
        {
            // Adds to the DeadTime that SummonSoldier.ComponentInit copied from data during
            // base.ComponentInit.
            DeadTime += skillData.Level_3.Time;
        }

        private void SetLevel_4()
        {
            extraPDef += skillData.Level_4.PhyDef;
            extraMDef += skillData.Level_4.MagDef;
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            this.DelayExecute(DeadTime, () =>
             {
                 soldierDamageable.ImiDie();
             });
        }
    }
}
