using soldier;
using tower;

namespace item
{
    /// <summary>
    /// The flag of a soldier tower: it starts on the tower's flag point (its shot point), its
    /// soldiers go after enemies within the tower's attack range, and a tower soldier is bound to
    /// its tower as it is added.
    /// </summary>
    public class TowerFlag : Flag
    {
        private readonly BaseTower tower;

        public TowerFlag(BaseTower tower)
            : base(tower.shotPoint.position, tower.tempParameter.damagerParameter.AtkRange)
        {
            this.tower = tower;
        }

        protected override void OnAddSoldier(BaseSoldier soldier)
        {
            if (soldier is Tower_Soldier towerSoldier)
            {
                towerSoldier.SetTower(tower, distance);
            }
        }
    }
}
