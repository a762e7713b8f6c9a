using other;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// A hero's damager, or one of its weapons': the enemies its check range touches.
    /// </summary>
    public class Hero_Damager : ColliderAttackEnemyDamager
    {
        public Hero_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
        }

        public Hero_Damager(IDamager damager, ASGo go, Transform checkTransform) : base(damager, go, checkTransform)
        {
        }
    }
}
