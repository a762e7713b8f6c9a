using System;
using game;

namespace data
{
    /// <summary>
    /// The slot's talents by talent name (the talent class's name, such as "Support_Talent_0_0").
    /// </summary>
    [Serializable]
    public class LocalTalentThing
    {
        public SerializableDic<string, LocalSkillData> localSkillDataDic = new SerializableDic<string, LocalSkillData>();

        /// <summary>
        /// The current slot's record of the talent. A talent the slot has no record of yet is a
        /// locked one: it is added locked and kept from then on.
        /// </summary>
        public static LocalSkillData GetLocalSkillData(string skillName)
        {
            LocalTalentThing talentThing = DataManager.Instance.LocalSkillThingHandler.Data;
            if (!talentThing.localSkillDataDic.ContainsKey(skillName))
            {
                talentThing.localSkillDataDic.Add(skillName, new LocalSkillData());
            }
            return talentThing.localSkillDataDic[skillName];
        }
    }
}
