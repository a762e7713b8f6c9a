using System.Collections.Generic;
using other;
using tower;

namespace plug
{
    /// <summary>
    /// The damager of the machine-gun soldier an MG_Tower sets up. It finds and shoots like any
    /// soldier's damager; the towers listening to it hear each hit its shots land and play their
    /// hit sound through their own cool-down, as for the tower's own bullets.
    /// </summary>
    public class MG_Soldier_Damager : Soldier_Damager
    {
        private readonly List<MG_Tower> listeners = new List<MG_Tower>();

        public MG_Soldier_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
            normalCauseDamager.AddOnDamageEvent(OnHit);
        }

        /// <summary>
        /// tower hears the hits from now until the soldier goes back to its pool.
        /// </summary>
        public void AddListener(MG_Tower tower)
        {
            listeners.Add(tower);
        }

        private void OnHit(Damageable damageable)
        {
            foreach (var tower in listeners)
            {
                tower.BulletPlayHitCd();
            }
        }

        public override void OnPushGo()
        {
            base.OnPushGo();
            listeners.Clear();
        }
    }
}
