/*
 * Holds the seven magic tower talent entries and maps them onto the base class's slot properties,
 * so the generic tree can read them. Each GetTalent accessor looks up the unlock record keyed by
 * the talent's type name and returns the entry only when that talent is unlocked, so callers get
 * null while it is locked. CheckTalent_0_0 works differently: it applies its own bonus by adding
 * the entry's ExtraRate to a magic tower's normal attack rate.
 */
using data;
using UnityEngine;

namespace so
{
    public class Magic_Tower_TalentTreeData : TalentTreeSkillData
    {
        public Magic_Tower_Talent_0_0 Level_0_0;
        public Magic_Tower_Talent_1_0 Level_1_0;
        public Magic_Tower_Talent_1_1 Level_1_1;
        public Magic_Tower_Talent_1_2 Level_1_2;
        public Magic_Tower_Talent_2_0 Level_2_0;
        public Magic_Tower_Talent_2_1 Level_2_1;
        public Magic_Tower_Talent_2_2 Level_2_2;

        /// <summary>
        /// These overrides map the generic row_column slots onto this tree's typed fields, which is
        /// how the base indexer and GetSkillDetails reach them.
        /// </summary>
        public override SkillDetail Level0_0
        {
            get => Level_0_0;
        }

        public override SkillDetail Level1_0
        {
            get => Level_1_0;
        }

        public override SkillDetail Level1_1
        {
            get => Level_1_1;
        }

        public override SkillDetail Level1_2
        {
            get => Level_1_2;
        }

        public override SkillDetail Level2_0
        {
            get => Level_2_0;
        }

        public override SkillDetail Level2_1
        {
            get => Level_2_1;
        }

        public override SkillDetail Level2_2
        {
            get => Level_2_2;
        }

        /// <summary>
        /// Only acts on a MagicTower whose talent is unlocked. The rate is added rather than
        /// assigned, so calling this twice on the same tower stacks the bonus.
        /// </summary>
        public void CheckTalent_0_0(tower.BaseTower tower)
        {
            if (tower is not global::tower.MagicTower) return;
            if (!LocalTalentThing.GetLocalSkillData(nameof(Magic_Tower_Talent_0_0)).isUnlock) return;
            tower.damager.normalCauseDamager.Atk.ExtraRate += Level_0_0.ExtraRate;
        }

        /// <summary>
        /// The unlock lookup is keyed by nameof the talent class, so renaming that class changes
        /// which unlock record is read.
        /// </summary>
        public Magic_Tower_Talent_1_0 GetTalent_1_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Magic_Tower_Talent_1_0)).isUnlock) return null;
            return Level_1_0;
        }

        public Magic_Tower_Talent_1_1 GetTalent_1_1()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Magic_Tower_Talent_1_1)).isUnlock) return null;
            return Level_1_1;
        }

        public Magic_Tower_Talent_1_2 GetTalent_1_2()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Magic_Tower_Talent_1_2)).isUnlock) return null;
            return Level_1_2;
        }

        public Magic_Tower_Talent_2_0 GetTalent_2_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Magic_Tower_Talent_2_0)).isUnlock) return null;
            return Level_2_0;
        }

        public Magic_Tower_Talent_2_1 GetTalent_2_1()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Magic_Tower_Talent_2_1)).isUnlock) return null;
            return Level_2_1;
        }

        public Magic_Tower_Talent_2_2 GetTalent_2_2()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Magic_Tower_Talent_2_2)).isUnlock) return null;
            return Level_2_2;
        }
    }

    [System.Serializable]
    public class Magic_Tower_Talent_0_0 : DamageRateSkill
    {
    }

    [System.Serializable]
    public class Magic_Tower_Talent_1_0 : DamageRateSkill
    {
    }

    [System.Serializable]
    public class Magic_Tower_Talent_1_1 : TimeSkill
    {
        public int Damage;
    }

    [System.Serializable]
    public class Magic_Tower_Talent_1_2 : TimeSkill
    {
        public int SpeedDownRate;
    }

    [System.Serializable]
    public class Magic_Tower_Talent_2_0 : SkillDetail
    {
    }

    [System.Serializable]
    public class Magic_Tower_Talent_2_1 : DamageRateSkill
    {
        /// <summary>
        /// Starts at one for newly created entries.
        /// </summary>
        public int extraTarget = 1;
    }

    [System.Serializable]
    public class Magic_Tower_Talent_2_2 : DefSkill
    {
    }
}
