using soldier;

namespace plug
{
    /// <summary>
    /// The titan soldier's damageable, with the hp of its data as it is (the titan keeps its hp
    /// whatever the difficulty editor sets); the enemy titan's blows take their share of its
    /// maximum hp.
    /// </summary>
    public class Soldier_MushTitanDamageable : SoldierDamageable
    {
        public Soldier_MushTitanDamageable(IDamageable iDamageable, BaseSoldier soldier) : base(iDamageable, soldier)
        {
        }
    }
}
