/*
 * Runs a basic single-target physical tower that reuses the archer animation controller and its
 * two-direction facing. Its upgrade price comes from the first next-tier entry of its basic tower
 * data.
 */
using game;
using so;

namespace tower
{
    /// <summary>
    /// 火锅炮塔
    /// </summary>
    public class Hotpot_Tower : BaseTower, IBasic_Tower, PhysicalSingleTower
    {
        public Basic_TowerData basicTowerData => data as Basic_TowerData;

        public override int NextCoin => basicTowerData.Next_Tower_1.Parameter.price;

        protected override void TowerAnimInit()
        {
            animator = new Archer_Tower_AnimController(this);
        }

        protected override void FaceTo()
        {
            // The index is 0 when the tower is right of the target and 1 otherwise; for example,
            // tower x 2 and target x 6 give 1.
            int index = transform.position.x > damager.targetAttackPos.x ? 0 : 1;
            (animator as Archer_Tower_AnimController)?.SetDir(index);
        }
    }
}
