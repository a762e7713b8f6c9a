using tower;

namespace plug
{
    /// <summary>
    /// A tower's damager: the enemies in its range, the one nearest the end of its path first.
    /// </summary>
    public class Tower_Damager : ColliderAttackEnemyDamager
    {
        public BaseTower baseTower { get; }

        public Tower_Damager(IDamager damager, BaseTower tower) : base(damager, tower)
        {
            baseTower = tower;
        }

        /// <summary>
        /// Takes the target again just before the bullet leaves, so it flies at one still in
        /// range.
        /// </summary>
        public void BeforeBulletShot()
        {
            SortEnemy();
        }
    }
}
