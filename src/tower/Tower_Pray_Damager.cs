/*
 * Shifts each hit's extra damage rate by the pray tower's shotType, except in form 3, and then
 * lets the parabola damager apply the hit.
 */
using plug;
using UnityEngine;

namespace tower
{
    public class Tower_Pray_Damager : Tower_Parabola_Damager
    {
        private Pray_Tower prayTower;
        
        public Tower_Pray_Damager(IDamager damager, Pray_Tower tower) : base(damager, tower)
        {
            prayTower = tower;
        }

        protected override void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            float extraRate = 0;
            if (prayTower.form != 3)
            {
                if (prayTower.shotType == 0)
                {
                    extraRate = -0.5f;
                }
                else if (prayTower.shotType == 1)
                {
                    extraRate = -0.1f;
                }
                else if (prayTower.shotType == 2)
                {
                    extraRate = 0.1f;
                }
            }
            
            // The shift lasts for this hit only and is subtracted afterwards. Example: with
            // shotType 0, a rate of 0.2 becomes -0.3 for the hit and then returns to 0.2.
            cause.Atk.ExtraRate += extraRate;
            
            base.OnTakeDamage(cause, damageable);
            
            cause.Atk.ExtraRate -= extraRate;
        }
    }
    
    
}
