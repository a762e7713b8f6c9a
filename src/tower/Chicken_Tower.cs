/*
 * Runs a soldier tower that reads its upgrade price from the first next-tier entry of its basic
 * tower data.
 */
using game;
using so;
using UnityEngine.Rendering;

namespace tower
{
    /// <summary>
    /// 鸡加农炮塔
    /// </summary>
    public class Chicken_Tower : Base_Soldier_Tower, IBasic_Tower
    {
        public Basic_TowerData basicTowerData => data as Basic_TowerData;

        /// <summary>
        /// This assumes data is a Basic_TowerData; otherwise basicTowerData is null and this
        /// throws.
        /// </summary>
        public override int NextCoin => basicTowerData.Next_Tower_1.Parameter.price;
    }
}
