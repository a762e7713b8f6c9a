using other;

namespace plug
{
    /// <summary>
    /// The lake fairy's damager: every enemy within its attack range of the fairy, the one nearest
    /// the end of its path first, as a tower picks them.
    /// </summary>
    public class Item_LakeFairy_Damager : Damager
    {
        public Item_LakeFairy_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
        }

        protected override void SortDamageables()
        {
            base.SortDamageables();
            ColliderAttackEnemyDamager.SortEnemiesByDisToEnd(damageables);
        }
    }
}
