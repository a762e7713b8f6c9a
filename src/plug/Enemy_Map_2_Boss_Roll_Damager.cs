using other;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// The hit area of Map_2_Boss's roll (its child "RollDamager"): while enabled, everything of the
    /// attacked side that comes into the area is hit once. Disabling forgets what was hit, so
    /// enabling again (as the roll turns back) hits everything in the area once more. It starts
    /// disabled.
    /// </summary>
    public class Enemy_Map_2_Boss_Roll_Damager : ColliderAttackEnemyDamager
    {
        public Enemy_Map_2_Boss_Roll_Damager(IDamager damager, ASGo go, Transform checkTransform)
            : base(damager, go, checkTransform)
        {
            onBeTaunt += NormalCauseDamage;
            Enable(false);
        }
    }
}
