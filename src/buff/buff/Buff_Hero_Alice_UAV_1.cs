/*
 * Debuff from the hero Alice's first skill, scaled by that skill's level from local hero data.
 * Above level 2, the move rate is set to -40 minus the level-3 speed rate. Above level 5, magic
 * defense is also lowered by the level-6 rate. Start and stop add and remove Ice, plus MagicBreak
 * above level 5.
 */
using game;
using hero;
using plug;
using so;
using UnityEngine;

namespace buff.buff
{
    public class Buff_Hero_Alice_UAV_1 : UnstackableBuff
    {
        private int level;

        protected override void BuffDataChange()
        {
            // level is stored in BuffDataChange and reused by start and stop, so both use the same
            // level.
            level= data.LocalHeroDataDic.GetHeroData(BaseHero.Hero.data.Name).skill_Level[0];
            var m_Skill_Hero_Alice_1_Data = other.Class_Singleton<game.ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Alice_1") as Skill_Hero_Alice_1_Data;
            if (level > 2)
            {
                // For example, a level-3 SpeedRate of 10 gives an Extra_Rate of -50.
                buffData.MoveBuffParameter.Extra_Rate = -40 - m_Skill_Hero_Alice_1_Data.Level_3.SpeedRate;
            }

            if (level > 5)
            {
                buffData.hadDefend = true;
                // Negated, so a positive MagicDefDownRate of 15 becomes -15 extra magic defense.
                buffData.DefendBuffParameter.Extra_MDef = -m_Skill_Hero_Alice_1_Data.Level_6.MagicDefDownRate;
            }
        }

        protected override void OnStartBuff()
        {
            (AGOwner as game.BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Ice);
            // This test matches the one in OnStopBuff, so MagicBreak is removed only when it was
            // added.
            if (level > 5)
            {
                (AGOwner as game.BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.MagicBreak);
            }
        }

        protected override void OnStopBuff()
        {
            (AGOwner as game.BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Ice);
            if (level > 5)
            {
                (AGOwner as game.BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.MagicBreak);
            }
        }
    }
}
