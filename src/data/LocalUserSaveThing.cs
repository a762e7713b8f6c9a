using System;
using game;

namespace data
{
    /// <summary>
    /// The slot's own record of the player; the statics work on the current slot.
    /// </summary>
    [Serializable]
    public class LocalUserSaveThing
    {
        /// <summary>
        /// Total play time in seconds. A double, so adding a 0.02 s step still counts after
        /// hundreds of hours, where a float would round it away.
        /// </summary>
        public double runTime;

        private static KeepDataHandler<LocalUserSaveThing> GetDataHandler()
        {
            return DataManager.Instance.LocalUserSaveThingHandler;
        }

        public static void Save()
        {
            GetDataHandler().SaveData();
        }

        /// <summary>
        /// Only adds; the time is written with the slot's next save.
        /// </summary>
        public static void RunTimeAdd(float time)
        {
            GetDataHandler().Data.runTime += time;
        }
    }
}
