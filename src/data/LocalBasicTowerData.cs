using System;

namespace data
{
    /// <summary>
    /// One basic tower's two upgrade slots: the names of the towers it upgrades into (the first and
    /// second next-tower buttons).
    /// </summary>
    [Serializable]
    public class LocalBasicTowerData
    {
        public string Name;
        public string NextTower_1;
        public string NextTower_2;

        public bool CheckHadTower(string towerName)
        {
            return NextTower_1 == towerName || NextTower_2 == towerName;
        }

        /// <summary>
        /// The chosen tower takes the place of the one chosen longest ago: the second slot's tower
        /// moves to the first and the new one goes second. Saves, then fires
        /// "ChooseTower_{Name}_Update" so the other cells of this basic tower redraw.
        /// </summary>
        public void UpdateChooseTower(string towerName)
        {
            NextTower_1 = NextTower_2;
            NextTower_2 = towerName;
            LocalTowerThing.Save();
            BaseEvent<EventCenter>.Instance.EventTrigger($"ChooseTower_{Name}_Update");
        }
    }
}
