/*
 * A master slime whose death-explosion hits and form-3 bullet hits add an unstackable
 * Buff_Slime_Dead_Poison to each struck target and start it.
 */
using buff;
using plug;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_SlimeSkull_Level3_Poison : Soldier_SlimeSkull_Master
    {
        protected override void OnDeadExpTakeDamage(Damageable damageable)
        {
             damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_Slime_Dead_Poison>(this).StartBuff();
        }
    }
}
