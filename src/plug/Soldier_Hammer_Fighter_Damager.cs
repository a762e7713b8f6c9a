using hero;
using other;

namespace plug
{
    /// <summary>
    /// The hammer hero soldier's damager: its normal hits carry the hammer power's attack
    /// (Hammer_Power.ExtraAtk) and sound the hammer's hit, its skill hits sound the skill's.
    /// </summary>
    public class Soldier_Hammer_Fighter_Damager : Soldier_Damager
    {
        private readonly Soldier_Hammer_Fighter hammer;

        public Soldier_Hammer_Fighter_Damager(IDamager damager, Soldier_Hammer_Fighter soldier) : base(damager, soldier)
        {
            hammer = soldier;
        }

        protected override void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            if (cause == normalCauseDamager)
            {
                hammer.PlayHitAudioFx();
                CauseDamage(cause, damageable, cause.GetDamage + Hero_Hammer.hero_Hammer.hammerPower.ExtraAtk);
                return;
            }
            hammer.PlaySkillHitAudioFx();
            base.OnTakeDamage(cause, damageable);
        }
    }
}
