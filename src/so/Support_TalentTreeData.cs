/*
 * CheckTalent applies the immediate bonuses: for each unlocked talent in slots 0_0 and 2_1 it
 * raises the core's maximum HP and grants coins, and it also queries slot 2_2. The other slots are
 * fetched through accessors that return null while locked. CheckTalent_1_1 turns remaining time
 * into coins and into cooldown progress for the hero's skills.
 */
using data;
using game;
using game.manager;
using hero;
using other;
using UnityEngine;

namespace so
{
    public class Support_TalentTreeData : TalentTreeSkillData
    {
        public Support_Talent_0_0 Level_0_0;
        public Support_Talent_1_0 Level_1_0;
        public Support_Talent_1_1 Level_1_1;
        public Support_Talent_1_2 Level_1_2;
        public Support_Talent_2_0 Level_2_0;
        public Support_Talent_2_1 Level_2_1;
        public Support_Talent_2_2 Level_2_2;

        public override SkillDetail Level0_0 => Level_0_0;
        public override SkillDetail Level1_0 => Level_1_0;
        public override SkillDetail Level1_1 => Level_1_1;
        public override SkillDetail Level1_2 => Level_1_2;
        public override SkillDetail Level2_0 => Level_2_0;
        public override SkillDetail Level2_1 => Level_2_1;
        public override SkillDetail Level2_2 => Level_2_2;

        /// <summary>
        /// Slots 0_0 and 2_1 both add HP and coins, so unlocking both stacks them. With the
        /// defaults that is 5+5 max HP and 100+100 coins.
        /// </summary>
        public override void CheckTalent()
        {
            CheckTalent_0_0();
            CheckTalent_2_1();
            CheckTalent_2_2();
        }

        void CheckTalent_0_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Support_Talent_0_0)).isUnlock) return;
            CoreManager.Instance.AddMaxHp(Level_0_0.ExtraHpPoint);
            //金币
            CoinManager.Instance.AddCoin(Level_0_0.ExtraStartCoin);
        }

        public Support_Talent_1_0 GetTalent_1_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Support_Talent_1_0)).isUnlock) return null;
            return Level_1_0;
        }

        /// <summary>
        /// Adds 0.2 before truncating. A left time of 2.85 becomes 3.05, giving (int)3 * 5 = 15
        /// coins. The hero skill advance uses the unrounded 3.05 * EachLeftTime and is skipped when
        /// no hero exists.
        /// </summary>
        public void CheckTalent_1_1(double leftTime)
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Support_Talent_1_1)).isUnlock) return;
            leftTime += 0.2f;
            CoinManager.Instance.AddCoin((int)leftTime * Level_1_1.EachExtraCoin);
            //得到技能回速
            if (BaseHero.Hero != null)
                BaseHero.Hero.skillManager.HeroSkillPassed((float)leftTime * Level_1_1.EachLeftTime);
        }

        public Support_Talent_1_2 GetTalent_1_2()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Support_Talent_1_2)).isUnlock) return null;
            return Level_1_2;
        }

        public Support_Talent_2_0 GetTalent_2_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Support_Talent_2_0)).isUnlock) return null;
            return Level_2_0;
        }


        void CheckTalent_2_1()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Support_Talent_2_1)).isUnlock) return;
            CoreManager.Instance.AddMaxHp(Level_2_1.ExtraHpPoint);
            //金币
            CoinManager.Instance.AddCoin(Level_2_1.ExtraStartCoin);
        }

        /// <summary>
        /// Returns the entry when unlocked and null otherwise, the same way the Get accessors do.
        /// </summary>
        public Support_Talent_2_2 CheckTalent_2_2()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Support_Talent_2_2)).isUnlock) return null;
            return Level_2_2;
        }
    }

    [System.Serializable]
    public class Support_Talent_0_0 : SkillDetail
    {
        public int ExtraHpPoint = 5;
        public int ExtraStartCoin = 100;

        /// <summary>
        /// Needs three text fragments around the HP and coin values. Support_Talent_2_1 inherits
        /// both this text and these defaults.
        /// </summary>
        public override string Description => $"{strings[0]}{ExtraHpPoint}{strings[1]}{ExtraStartCoin}{strings[2]}";
    }

    [System.Serializable]
    public class Support_Talent_1_0 : TimeSkill
    {
        public int ExtraDamageValue;
    }

    [System.Serializable]
    public class Support_Talent_1_1 : SkillDetail
    {
        public int EachLeftTime = 1;
        public int EachExtraCoin = 5;
    }

    [System.Serializable]
    public class Support_Talent_1_2 : DamageRateSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageRate}{strings[1]}";
    }

    [System.Serializable]
    public class Support_Talent_2_0 : Support_Talent_1_0
    {
    }

    [System.Serializable]
    public class Support_Talent_2_1 : Support_Talent_0_0
    {
    }

    [System.Serializable]
    public class Support_Talent_2_2 : TimeSkill
    {
    }
}
