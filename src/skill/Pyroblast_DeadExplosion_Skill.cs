/*
 * A death-explosion variant that runs the base area damage and effect, then plays the same hit
 * effect once more on the owner.
 */
using data;
using game;
using hero;
using item;
using other;
using plug;
using so;
using UnityEngine;

namespace skill
{
    public class Pyroblast_DeadExplosion_Skill : DeadExplosion_Skill
    {
        protected override void SkillTakeEffect()
        {
            base.SkillTakeEffect();
            FxPlayer.PlayFx("Fx_Bullet_Pao_Level1_Hit_0", plug.transform);
        }
    }
}
