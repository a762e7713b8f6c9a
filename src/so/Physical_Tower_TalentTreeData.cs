/*
 * Holds the seven physical tower talent entries and maps them onto the base class's slot
 * properties for the generic talent tree. The GetTalent accessors check the unlock record keyed by
 * each talent's type name and return the entry or null, so callers treat null as locked and read
 * the numbers from the entry. CheckTalent_0_0 applies its bonus directly by adding ExtraRate to a
 * physical tower's normal attack rate.
 */
using data;
using UnityEngine;

namespace so
{
    public class Physical_Tower_TalentTreeData : TalentTreeSkillData
    {
        public Physical_Tower_Talent_0_0 Level_0_0;
        public Physical_Tower_Talent_1_0 Level_1_0;
        public Physical_Tower_Talent_1_1 Level_1_1;
        public Physical_Tower_Talent_1_2 Level_1_2;
        public Physical_Tower_Talent_2_0 Level_2_0;
        public Physical_Tower_Talent_2_1 Level_2_1;
        public Physical_Tower_Talent_2_2 Level_2_2;

        /// <summary>
        /// Each slot override returns the matching typed field, so the base indexer and
        /// GetSkillDetails see this tree's entries in row order.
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
        /// Returns early for any tower that is not a PhysicalTower, or while the talent is locked.
        /// The rate is added, so repeated calls on one tower accumulate.
        /// </summary>
        public void CheckTalent_0_0(tower.BaseTower tower)
        {
            if (tower is not global::tower.PhysicalTower) return;
            if (!LocalTalentThing.GetLocalSkillData(nameof(Physical_Tower_Talent_0_0)).isUnlock) return;
            tower.damager.normalCauseDamager.Atk.ExtraRate += Level_0_0.ExtraRate;
        }


        /// <summary>
        /// The lookup key is nameof the talent class, so the unlock record follows that class name.
        /// </summary>
        public Physical_Tower_Talent_1_0 GetTalent_1_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Physical_Tower_Talent_1_0)).isUnlock) return null;
            return Level_1_0;
        }

        public Physical_Tower_Talent_1_1 GetTalent_1_1()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Physical_Tower_Talent_1_1)).isUnlock) return null;
            return Level_1_1;
        }

        public Physical_Tower_Talent_1_2 GetTalent_1_2()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Physical_Tower_Talent_1_2)).isUnlock) return null;
            return Level_1_2;
        }

        public Physical_Tower_Talent_2_0 GetTalent_2_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Physical_Tower_Talent_2_0)).isUnlock) return null;
            return Level_2_0;
        }

        public Physical_Tower_Talent_2_1 GetTalent_2_1()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Physical_Tower_Talent_2_1)).isUnlock) return null;
            return Level_2_1;
        }

        public Physical_Tower_Talent_2_2 GetTalent_2_2()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Physical_Tower_Talent_2_2)).isUnlock) return null;
            return Level_2_2;
        }
    }

    [System.Serializable]
    public class Physical_Tower_Talent_0_0 : DamageRateSkill
    {
    }

    [System.Serializable]
    public class Physical_Tower_Talent_1_0 : SkillDetail
    {
        public int ExtraShotRate;
    }

    [System.Serializable]
    public class Physical_Tower_Talent_1_1 : TimeSkill
    {
        public int Damage;
    }

    [System.Serializable]
    public class Physical_Tower_Talent_1_2 : DefSkill
    {
    }

    [System.Serializable]
    public class Physical_Tower_Talent_2_0 : SkillDetail
    {
        public int EachExtraAtk;
        public int MaxExtraAtk;
    }

    [System.Serializable]
    public class Physical_Tower_Talent_2_1 : DamageRateSkill
    {
        public float Distance;
    }

    [System.Serializable]
    public class Physical_Tower_Talent_2_2 : DamageRateSkill
    {
    }
}
