using other;

namespace plug
{
    /// <summary>
    /// The titan soldier's damager. The titan fights only the enemy the level sets it on
    /// (EnemyTaunt); it never takes an enemy by itself, so enemies walking by do not draw it out
    /// of its duel. Its swings still hit all that is around it.
    /// </summary>
    public class MushTitan_Soldier_Damager : Soldier_Damager
    {
        public MushTitan_Soldier_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
        }

        /// <summary>
        /// While the enemy it was set on lives and is in the scene.
        /// </summary>
        public override bool isAttackEnemy =>
            attackEnemy != null && attackEnemy.IsActive && attackEnemy.enemyDamageable.isAlive;
    }
}
