using other;
using so;

namespace plug
{
    /// <summary>
    /// The toilet soldier's damager. The soldier finishes the enemy it holds at once, without its
    /// death or coins, so it takes no boss: bosses end their fights through their own death. Any
    /// other enemy it finds and holds as a soldier's damager does.
    /// </summary>
    public class Soldier_Toilet_Damager : Soldier_Damager
    {
        public Soldier_Toilet_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
        }

        protected override void UpdateDamageables()
        {
            base.UpdateDamageables();
            damageables.RemoveAll(damageable => damageable.go is BossEnemy);
        }
    }
}
