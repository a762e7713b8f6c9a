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
        /// range and alive: the list is refreshed and the old target dropped first, since a tower's
        /// own SortEnemy may only sort the list and keep its target when the list is empty.
        /// </summary>
        public void BeforeBulletShot()
        {
            UpdateDamageables();
            target = null;
            SortEnemy();
        }
    }
}
