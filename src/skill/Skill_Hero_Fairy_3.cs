/*
 * Fairy's third skill. Each cast plays its sound and adds and starts the unstackable third Fairy
 * buff on the hero.
 */
using buff;
using game;
using hero;
using plug;
using UnityEngine;
using item;   

namespace skill
{
    public class Skill_Hero_Fairy_3 : Skill_Hero_Fairy<so.Skill_Hero_Fairy_3_Data>
    {
        protected override void SkillTakeEffect()
        {
            global::hero.Hero_Audio_Fairy.Instance.Hero_Fairy_Skill_3Fx.PlayClip();
            tHero.buffable.AddUnstackableBuff<Buff_Hero_Fairy_3>(tHero).StartBuff();
        }
    }
}
