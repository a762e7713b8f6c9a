using other;

namespace plug
{
    /// <summary>
    /// An enemy's damager: the damageables of the side it attacks (soldiers as a rule) within its
    /// range, the soldier that blocks it first, then the nearest.
    /// </summary>
    public class Enemy_Damager : Damager
    {
        public Enemy_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
        }

        protected override void SortDamageables()
        {
            base.SortDamageables();
            var tauntSoldier = go.GetAbComponent<EnemyDamageable>()?.tauntSoldier;
            if (tauntSoldier != null && damageables.Remove(tauntSoldier.soldierDamageable))
            {
                damageables.Insert(0, tauntSoldier.soldierDamageable);
            }
        }
    }
}
