using soldier;

namespace plug
{
    /// <summary>
    /// The damageable of the level-2 snake assassin; its hp and defences come from the soldier's
    /// parameter, which the tower's form has set before (form 2 adds hp).
    /// </summary>
    public class Soldier_SnakeAssassin_UndergraduateDamageable : SoldierDamageable
    {
        public Soldier_SnakeAssassin_UndergraduateDamageable(IDamageable iDamageable, BaseSoldier soldier) : base(iDamageable, soldier)
        {
        }
    }
}
