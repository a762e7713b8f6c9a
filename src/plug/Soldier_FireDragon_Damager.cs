using hero;
using other;

namespace plug
{
    /// <summary>
    /// The fire dragon hero soldier's damager. The dragon flies and breathes at a distance, so it
    /// holds and taunts no enemy: it has something to attack while any enemy is in its range, in
    /// the usual order, and hits up to three of them at once.
    /// </summary>
    public class Soldier_FireDragon_Damager : Soldier_Damager
    {
        public Soldier_FireDragon_Damager(IDamager damager, Soldier_FireDragon soldier) : base(damager, soldier)
        {
        }

        public override bool isAttackEnemy
        {
            get
            {
                UpdateDamageables();
                return damageables.Count > 0;
            }
        }
    }
}
