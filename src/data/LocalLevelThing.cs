using System;
using System.Collections.Generic;
using game;
using game.manager;

namespace data
{
    /// <summary>
    /// The slot's level record: one entry for every level, and the map 3 caves dug and map 4 fake
    /// mushrooms found, by level id. The statics work on the current slot.
    /// </summary>
    [Serializable]
    public class LocalLevelThing
    {
        public LocalLevelDataDic localLevelDataDic;
        public List<string> map_3_ExcavateCaveLevels;
        public List<string> map_4_FindFakeMushroomLevels;

        /// <summary>
        /// A new slot: every level there, none passed.
        /// </summary>
        public LocalLevelThing()
        {
            localLevelDataDic = new LocalLevelDataDic();
            map_3_ExcavateCaveLevels = new List<string>();
            map_4_FindFakeMushroomLevels = new List<string>();
            UpdateLevel();
        }

        public static KeepDataHandler<LocalLevelThing> GetDataHandler()
        {
            return DataManager.Instance.LocalLevelDataThingHandler;
        }

        public static void Save()
        {
            GetDataHandler().SaveData();
        }

        public static LocalLevelDataDic LocalLevelDataDic => GetDataHandler().Data.localLevelDataDic;

        /// <summary>
        /// Adds an entry for every level of ResourcesDataManager that the record does not have yet
        /// (a level added after the slot was written); kept entries stay as they are.
        /// </summary>
        public void UpdateLevel()
        {
            foreach (string levelId in ResourcesDataManager.Instance.LevelIdList)
            {
                if (!localLevelDataDic.ContainsKey(levelId))
                {
                    localLevelDataDic.Add(levelId, new LocalLevelData());
                }
            }
        }

        /// <summary>
        /// Run after the passed level is saved. When the level was played as its challenge, its
        /// challenge is recorded as cleared and saved.
        /// </summary>
        public void CheckChallengeClear()
        {
            if (!GameManager.IsChallenge) return;
            localLevelDataDic.Get(GameManager.LevelScriptObj.LevelId).isChallengeClear = true;
            Save();
        }

        /// <summary>
        /// Records that the level's cave was dug; written with the slot's next save.
        /// </summary>
        public void Map_3_ExcavateCave(string levelId)
        {
            if (!map_3_ExcavateCaveLevels.Contains(levelId))
            {
                map_3_ExcavateCaveLevels.Add(levelId);
            }
        }

        /// <summary>
        /// Records that the level's fake mushroom was found; written with the slot's next save.
        /// </summary>
        public void Map_4_FindFakeMushroom(string levelId)
        {
            if (!map_4_FindFakeMushroomLevels.Contains(levelId))
            {
                map_4_FindFakeMushroomLevels.Add(levelId);
            }
        }
    }
}
