using System;
using System.Collections.Generic;

namespace data
{
    /// <summary>
    /// Level id to what passing that level unlocks, read once from Resources/Json/
    /// LevelUnlockThingDataDic by DataManager. The lookups go the other way, from a thing to the
    /// level that unlocks it, and answer "Null" when no level does.
    /// </summary>
    [Serializable]
    public class LevelUnlockThingDataDic : SerializableDic<string, LocalUnlockThing>
    {
        /// <summary>
        /// The first level whose forms list the form (its index as text, "1" to "3") for the
        /// tower, for example "New_Level_1-3".
        /// </summary>
        public string GetFormLevel(string towerName, string form)
        {
            foreach (KeyValuePair<string, LocalUnlockThing> pair in this)
            {
                if (pair.Value.forms.ContainsKey(towerName) && pair.Value.forms[towerName].Contains(form))
                {
                    return pair.Key;
                }
            }
            return "Null";
        }

        /// <summary>
        /// The first level whose towers list the tower.
        /// </summary>
        public string GetTowerLevel(string towerName)
        {
            foreach (KeyValuePair<string, LocalUnlockThing> pair in this)
            {
                if (pair.Value.towers.Contains(towerName))
                {
                    return pair.Key;
                }
            }
            return "Null";
        }
    }
}
