/*
 * A Map 5 ranged soldier that plays its effect at the stored position and damages the stored
 * target directly, firing no bullet.
 */
using plug;
using tool;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_Map_5_Wizard : Soldier_Map_5_Archer
    {
        protected override void Attack()
        {
            item.FxPlayer.PlayFx("Fx_WizardChick_Attack", fxPos);
            meleeDamager.NormalCauseDamage(target);
        }
    }
}
