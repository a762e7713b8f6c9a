using game;

namespace so
{
    /// <summary>
    /// A level-1 tower and the two level-2 towers it upgrades into by default.
    /// </summary>
    public class Basic_TowerData : TowerData
    {
        public Specific_TowerData Next_Tower_1;
        public Specific_TowerData Next_Tower_2;

        /// <summary>
        /// The specific tower of that name, as one this basic tower upgrades into: its
        /// basicTowerData is set to the given basic tower, so its sell price counts that tower's
        /// price.
        /// </summary>
        public static Specific_TowerData GetSpecificTowerData(string towerName, Basic_TowerData basicTowerData)
        {
            Specific_TowerData towerData = (Specific_TowerData)ResourcesDataManager.GetTowerData(towerName);
            towerData.basicTowerData = basicTowerData;
            return towerData;
        }
    }
}
