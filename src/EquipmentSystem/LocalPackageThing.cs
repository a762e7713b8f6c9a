using System;
using System.Collections.Generic;
using game;

namespace EquipmentSystem
{
    /// <summary>
    /// The slot's package: the equipment placed in the grid, by cell. A new slot's package is
    /// empty.
    /// </summary>
    [Serializable]
    public class LocalPackageThing
    {
        public List<LocalPackageData> localPackageDataList = new List<LocalPackageData>();

        /// <summary>
        /// The current slot's package.
        /// </summary>
        public static LocalPackageThing GetData()
        {
            return DataManager.Instance.LocalPackageThingHandler.Data;
        }
    }
}
