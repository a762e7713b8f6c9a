namespace so
{
    /// <summary>
    /// A level-2 or level-3 tower: the basic tower its chain starts from and, below max level,
    /// the tower it upgrades into next.
    /// </summary>
    public class Specific_TowerData : TowerData
    {
        public Basic_TowerData basicTowerData;

        /// <summary>
        /// Null at the last level.
        /// </summary>
        public Specific_TowerData Next_Tower;
    }
}
