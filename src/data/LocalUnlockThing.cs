using System;
using System.Collections.Generic;
using game;

namespace data
{
    /// <summary>
    /// What one level unlocks when it is passed: towers by name, and tower forms by tower name
    /// to the form indexes as text ("1" to "3").
    /// </summary>
    [Serializable]
    public class LocalUnlockThing
    {
        public List<string> towers = new List<string>();
        public SerializableDic<string, List<string>> forms = new SerializableDic<string, List<string>>();

        /// <summary>
        /// The unlock table DataManager loaded; it is the same for every slot.
        /// </summary>
        public static LevelUnlockThingDataDic GetData()
        {
            return DataManager.Instance.LocalUnlockThingDataDic;
        }
    }
}
