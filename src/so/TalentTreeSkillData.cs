/*
 * Base for talent trees: it exposes seven slot properties for subclasses to override, plus an
 * indexer that reads them in row order 0_0, 1_0, 1_1, 1_2, 2_0, 2_1, 2_2.
 */
using System.Collections.Generic;
using UnityEngine;

namespace so
{
    public class TalentTreeSkillData : SkillData
    {
        public virtual SkillDetail Level0_0 { get; }

        public virtual SkillDetail Level1_0 { get; }
        public virtual SkillDetail Level1_1 { get; }
        public virtual SkillDetail Level1_2 { get; }

        public virtual SkillDetail Level2_0 { get; }
        public virtual SkillDetail Level2_1 { get; }
        public virtual SkillDetail Level2_2 { get; }

        List<SkillDetail> skills;

        public virtual void CheckTalent()
        {
        }


        public virtual List<SkillDetail> GetSkillDetails()
        {
            List<SkillDetail> skills = new List<SkillDetail>()
            {
                Level0_0,
                Level1_0, Level1_1, Level1_2,
                Level2_0, Level2_1, Level2_2
            };
            return skills;
        }

        /// <summary>
        /// Rebuilds the list on every read. Index 3 gives Level1_2, and any index outside 0 to 6
        /// returns null instead of throwing.
        /// </summary>
        public SkillDetail this[int index]
        {
            get
            {
                skills = GetSkillDetails();
                if (index >= skills.Count || index < 0) return null;
                return skills[index];
            }
        }
    }
}
