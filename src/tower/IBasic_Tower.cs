/*
 * Gives basic towers their two upgrade branches, both as stored in basicTowerData and as resolved
 * from the player's local choices.
 */
using data;
using so;

namespace tower
{
    public interface IBasic_Tower:ITower
    {
        public Basic_TowerData basicTowerData { get; }

        public Specific_TowerData Next_Tower_1 => basicTowerData.Next_Tower_1;
        public Specific_TowerData Next_Tower_2 => basicTowerData.Next_Tower_2;

        /// <summary>
        /// Replaces "Level2" with "Level1" in the locally stored branch name before resolving it
        /// against basicTowerData.
        /// </summary>
        public Specific_TowerData ChooseNextTower_1 =>
            Basic_TowerData.GetSpecificTowerData(
                LocalTowerThing.GetLocalBasicTowerData(basicTowerData.Name).NextTower_1.Replace("Level2", "Level1"),
                basicTowerData);

        public Specific_TowerData ChooseNextTower_2 =>
            Basic_TowerData.GetSpecificTowerData(
                LocalTowerThing.GetLocalBasicTowerData(basicTowerData.Name).NextTower_2.Replace("Level2", "Level1"),
                basicTowerData);
    }
}
