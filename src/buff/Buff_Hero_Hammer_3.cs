using game;
using hero;
using so;

namespace buff
{
    /// <summary>
    /// The hammer's third skill: his soldier fights in its skill 3 form while the buff lasts (the
    /// soldier's HadBuff_3). Its time is the data's, lengthened by the level 2 and level 5 Time;
    /// from level 3 the soldier's attack rises by the level 3 ExtraDamageRate (in percent). When
    /// it ends on a living soldier, the soldier goes back to its normal idle.
    /// </summary>
    public class Buff_Hero_Hammer_3 : UnstackableBuff
    {
        private int level;

        protected override void BuffDataChange()
        {
            level = data.LocalHeroDataDic.GetHeroData(BaseHero.Hero.data.Name).skill_Level[2];
            var skillData = other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Hammer_3") as Skill_Hero_Hammer_3_Data;
            // The time is kept in the attack group, the buff's only group.
            if (level > 1)
            {
                buffData.AtkBuffParameter.Duration += skillData.Level_2.Time;
            }

            if (level > 2)
            {
                buffData.hadAtk = true;
                buffData.AtkBuffParameter.Extra_AtkRate = skillData.Level_3.ExtraDamageRate.percent();
            }

            if (level > 4)
            {
                buffData.AtkBuffParameter.Duration += skillData.Level_5.Time;
            }
        }

        protected override void OnStartBuff()
        {
            if (buffData.hadAtk)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.AttackUp);
            }
        }

        protected override void OnStopBuff()
        {
            if (buffData.hadAtk)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.AttackUp);
            }

            // A dead soldier keeps its death animation; a living one leaves the skill 3 form.
            var soldier = AGOwner as Soldier_Hammer_Fighter;
            if (soldier != null && soldier.soldierDamageable.isAlive)
            {
                soldier.Skill_3_EndToIdle();
            }
        }
    }
}
