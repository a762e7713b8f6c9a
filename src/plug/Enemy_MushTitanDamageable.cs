using Enemy;

namespace plug
{
    /// <summary>
    /// The enemy titan's damageable, with the hp of its data as it is; the titan soldier's blows
    /// take their share of its maximum hp, and the titan is blocked only by the soldier the level
    /// sets on it (it is unstoppable), and only once it stands where the level sends it.
    /// </summary>
    public class Enemy_MushTitanDamageable : EnemyDamageable
    {
        public Enemy_MushTitanDamageable(BaseEnemy enemy) : base(enemy)
        {
        }

        public override bool isBlocking => base.isBlocking && !enemy.isWalkToTarget;
    }
}
