using System;

namespace data
{
    /// <summary>
    /// Level id to the slot's record of that level.
    /// </summary>
    [Serializable]
    public class LocalLevelDataDic : SerializableDic<string, LocalLevelData>
    {
        public LocalLevelData Get(string levelId)
        {
            return this[levelId];
        }
    }
}
