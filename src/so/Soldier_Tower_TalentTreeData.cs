/*
 * Holds the seven soldier tower talent entries and maps them onto the base tree's slot properties.
 * Every accessor, including the root slot, reads the unlock record keyed by the talent type's name
 * and returns the entry only when unlocked. Callers treat null as locked and read the entry's
 * numbers themselves.
 */
using data;
using UnityEngine;

namespace so
{
    public class Soldier_Tower_TalentTreeData : TalentTreeSkillData
    {
        public Soldier_Tower_Talent_0_0 Level_0_0;
        public Soldier_Tower_Talent_1_0 Level_1_0;
        public Soldier_Tower_Talent_1_1 Level_1_1;
        public Soldier_Tower_Talent_1_2 Level_1_2;
        public Soldier_Tower_Talent_2_0 Level_2_0;
        public Soldier_Tower_Talent_2_1 Level_2_1;
        public Soldier_Tower_Talent_2_2 Level_2_2;

        /// <summary>
        /// The base indexer reads these slots in the order 0_0, 1_0, 1_1, 1_2, 2_0, 2_1, 2_2.
        /// </summary>
        public override SkillDetail Level0_0 => Level_0_0;
        public override SkillDetail Level1_0 => Level_1_0;
        public override SkillDetail Level1_1 => Level_1_1;
        public override SkillDetail Level1_2 => Level_1_2;
        public override SkillDetail Level2_0 => Level_2_0;
        public override SkillDetail Level2_1 => Level_2_1;
        public override SkillDetail Level2_2 => Level_2_2;

        /// <summary>
        /// Returns the root entry rather than applying it, so any effect is left to whoever reads
        /// the entry.
        /// </summary>
        public Soldier_Tower_Talent_0_0 GetTalent_0_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Soldier_Tower_Talent_0_0)).isUnlock) return null;
            return Level_0_0;
        }

        public Soldier_Tower_Talent_1_0 GetTalent_1_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Soldier_Tower_Talent_1_0)).isUnlock) return null;
            return Level_1_0;
        }

        public Soldier_Tower_Talent_1_1 GetTalent_1_1()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Soldier_Tower_Talent_1_1)).isUnlock) return null;
            return Level_1_1;
        }

        public Soldier_Tower_Talent_1_2 GetTalent_1_2()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Soldier_Tower_Talent_1_2)).isUnlock) return null;
            return Level_1_2;
        }

        public Soldier_Tower_Talent_2_0 GetTalent_2_0()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Soldier_Tower_Talent_2_0)).isUnlock) return null;
            return Level_2_0;
        }

        public Soldier_Tower_Talent_2_1 GetTalent_2_1()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Soldier_Tower_Talent_2_1)).isUnlock) return null;
            return Level_2_1;
        }

        public Soldier_Tower_Talent_2_2 GetTalent_2_2()
        {
            if (!LocalTalentThing.GetLocalSkillData(nameof(Soldier_Tower_Talent_2_2)).isUnlock) return null;
            return Level_2_2;
        }
    }

    [System.Serializable]
    public class Soldier_Tower_Talent_0_0 : SkillDetail
    {
        /// <summary>
        /// Field initializers only seed newly created entries; values stored in the asset replace
        /// them when it loads.
        /// </summary>
        public int MissRate = 10;
    }

    [System.Serializable]
    public class Soldier_Tower_Talent_1_0 : SkillDetail
    {
        public int ExtraHealPoint = 10;
    }

    [System.Serializable]
    public class Soldier_Tower_Talent_1_1 : TimeSkill
    {
    }

    [System.Serializable]
    public class Soldier_Tower_Talent_1_2 : SkillDetail
    {
        public int DamageHealRate = 30;
    }

    [System.Serializable]
    public class Soldier_Tower_Talent_2_0 : TimeSkill
    {
        public int PhyDef;
        public int MagDef;
    }

    [System.Serializable]
    public class Soldier_Tower_Talent_2_1 : SkillDetail
    {
        public int ExtraNum = 2;
    }

    [System.Serializable]
    public class Soldier_Tower_Talent_2_2 : SkillDetail
    {
        public int CriticalDamage = 300;
    }
}
