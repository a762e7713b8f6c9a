using System;
using System.Collections.Generic;
using game;

namespace data
{
    /// <summary>
    /// The enemies the slot has met, by name, which the illustrated book opens. A new slot has met
    /// none.
    /// </summary>
    [Serializable]
    public class LocalEnemyThing
    {
        public List<string> meetEnemyList = new List<string>();

        public static bool EnemyBookMeet(string enemyName)
        {
            return DataManager.Instance.LocalEnemyThingHandler.Data.meetEnemyList.Contains(enemyName);
        }

        /// <summary>
        /// Records and saves a meeting; true the first time the slot meets this enemy.
        /// </summary>
        public static bool Meet(string enemyName)
        {
            if (EnemyBookMeet(enemyName)) return false;
            DataManager.Instance.LocalEnemyThingHandler.Data.meetEnemyList.Add(enemyName);
            DataManager.Instance.LocalEnemyThingHandler.SaveData();
            return true;
        }
    }
}
