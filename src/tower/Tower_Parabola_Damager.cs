using data;
using plug;
using so;

namespace tower
{
    /// <summary>
    /// The damager of a tower that lobs its shots in an arc (BulletManager.Shot_ParabolaBullet)
    /// onto where its target stands. A physical tower gets the physical talent 2_1 here: a hit on
    /// an enemy farther than the talent's Distance from the tower deals its ExtraRate more.
    /// </summary>
    public class Tower_Parabola_Damager : Tower_Damager
    {
        private readonly Physical_Tower_Talent_2_1 talent_2_1;

        public Tower_Parabola_Damager(IDamager damager, BaseTower tower) : base(damager, tower)
        {
            if (tower is PhysicalTower)
            {
                talent_2_1 = SingletonSo<GameSetting>.Instance.physicalTowerTalentTreeData.GetTalent_2_1();
            }
        }

        /// <summary>
        /// The rate is added for this hit only and taken back off after it.
        /// </summary>
        protected override void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            float extraRate = 0;
            if (talent_2_1 != null && VectorThing.DisLongerThan(baseTower.RealPos, damageable.go.RealPos, talent_2_1.Distance))
            {
                extraRate = talent_2_1.ExtraRate;
            }

            cause.Atk.ExtraRate += extraRate;
            base.OnTakeDamage(cause, damageable);
            cause.Atk.ExtraRate -= extraRate;
        }
    }
}
