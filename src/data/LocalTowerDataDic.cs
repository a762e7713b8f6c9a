using System;

namespace data
{
    /// <summary>
    /// Tower name to its local data. The statics look up and change the current slot's entries.
    /// </summary>
    [Serializable]
    public class LocalTowerDataDic : SerializableDic<string, data.LocalTowerData>
    {
        public static global::data.LocalTowerData LocalTowerData(string towerName)
        {
            return LocalTowerThing.GetDataHandler().Data.localTowerDataDic[towerName];
        }

        /// <summary>
        /// The form the player chose in the tower panel for the tower named towerName. It is kept
        /// on the chain's last tower ("Tower_X_Level2", where the barracks soldiers read it too),
        /// so both upgrade levels of the chain take the same form.
        /// </summary>
        public static int TowerFormType(string towerName)
        {
            return LocalTowerData(towerName.Replace("_Level1", "_Level2")).towerFormType;
        }

        /// <summary>
        /// Clears form 1's new tag and saves.
        /// </summary>
        public static void NewForm_1_TagChecked(string towerName)
        {
            LocalTowerData(towerName).newForm_1_TagChecked = true;
            LocalTowerThing.Save();
        }

        public static void NewForm_2_TagChecked(string towerName)
        {
            LocalTowerData(towerName).newForm_2_TagChecked = true;
            LocalTowerThing.Save();
        }

        public static void NewForm_3_TagChecked(string towerName)
        {
            LocalTowerData(towerName).newForm_3_TagChecked = true;
            LocalTowerThing.Save();
        }
    }
}
