using game.Bullet;
using other;
using plug;
using skill;

namespace hero
{
    /// <summary>
    /// Hero on a tower place that shoots the enemies in its range. Each of its hits also casts
    /// skill 2 on the enemy hit whenever that skill is ready; skill 1 plays its effect (skill_1)
    /// where it lands.
    /// </summary>
    public class Hero_Witch : BaseHero
    {
        /// <summary>
        /// Skill 1's effect.
        /// </summary>
        public SceneFxPlayer skill_1;

        private Skill_Hero_Witch_2 skill_2 => skillManager.GetSkill(1) as Skill_Hero_Witch_2;

        protected override void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            base.OnBulletHit(bullet, damageable);
            skill_2.UseSkill(damageable);
        }

        public override void PlayHitAudioFx()
        {
            Hero_Audio_Witch.Instance.Hero_Witch_Hit_Fx.PlayClip();
        }
    }
}
