using System;
using System.Collections.Generic;
using game;
using so;

namespace data
{
    /// <summary>
    /// The slot's hero record: which hero is chosen and the levels of every hero's three skills.
    /// The statics work on the current slot.
    /// </summary>
    [Serializable]
    public class LocalHeroDataDic
    {
        /// <summary>
        /// A new slot starts with the first hero ResourcesDataManager loads from SO/Hero, since a
        /// level loads the chosen hero before the hero panel has ever been opened.
        /// </summary>
        public string curChooseHeroName;
        /// <summary>
        /// Hero name to the levels of skills 1, 2 and 3 (skill_Level[0] to [2]); 0 is a skill not
        /// bought yet, so a new slot starts every hero at 0, 0, 0.
        /// </summary>
        public SerializableDic<string, int[]> heroSkillLevelDic;

        public LocalHeroDataDic()
        {
            heroSkillLevelDic = new SerializableDic<string, int[]>();
            List<string> heroes = ResourcesDataManager.GetAllHero();
            foreach (string heroName in heroes)
            {
                heroSkillLevelDic.Add(heroName, new int[3]);
            }
            curChooseHeroName = heroes.Count > 0 ? heroes[0] : null;
        }

        private static LocalHeroDataDic Data => DataManager.Instance.LocalSaveHeroDataDicHandler.Data;

        public static HeroData curChooseHeroData => GetHeroData(Data.curChooseHeroName);

        /// <summary>
        /// The hero's data with skill_Level pointing at the current slot's saved levels, so a level
        /// raised through it is the saved one.
        /// </summary>
        public static HeroData GetHeroData(string heroName)
        {
            HeroData heroData = ResourcesDataManager.GetHeroData(heroName);
            heroData.skill_Level = Data.heroSkillLevelDic[heroName];
            return heroData;
        }
    }
}
