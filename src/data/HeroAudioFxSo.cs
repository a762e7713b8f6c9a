/*
 * Holds hero sound clips as one ScriptableObject asset, derived from SingletonSo with itself as
 * the type argument. The first run, labelled Hero, has three slots not tied to a hero name. Each
 * following GroupUntilNext run is named after one hero. There are no methods, and every value
 * comes from the serialized asset.
 */
using UnityEngine;
using DG.Tweening;
using other;
using TMPro;
using so;
namespace data
{
    public class HeroAudioFxSo : SingletonSo<HeroAudioFxSo>
    {
        [GroupUntilNext("Hero")]
        public FxAudioSourceClip HeroBornFx;
        public FxAudioSourceClip HeroMoveFx;
        public FxAudioSourceClip HeroSkillInCdFx;
        [GroupUntilNext("Hero_Witch")]
        public FxAudioSourceClip Hero_Witch_Hit_Fx;
        public FxAudioSourceClip Hero_Witch_Skill_1_Fx;
        public FxAudioSourceClip Hero_Witch_Skill_2_Fx;
        public FxAudioSourceClip Hero_Witch_Skill_3_Fx;
        [GroupUntilNext("Hero_Hammer")]
        public FxAudioSourceClip Hero_Hammer_HitFx;
        public FxAudioSourceClip Hero_Hammer_Skill_3_HitFx;
        public FxAudioSourceClip Hero_Hammer_Skill_1_Fx;
        public FxAudioSourceClip Hero_Hammer_Skill_3_Fx;
        [GroupUntilNext("Hero_Alice")]
        public FxAudioSourceClip Hero_Alice_Blue_HitFx;
        public FxAudioSourceClip Hero_Alice_Red_HitFx;
        public FxAudioSourceClip Hero_Alice_BianShen_Skill_12_Fx;
        public FxAudioSourceClip Hero_Alice_BianShen_Skill_3_Fx;
        public FxAudioSourceClip Hero_Alice_ExtraDamage_HitFx;
        
        [GroupUntilNext("Hero_Asuka")]
        public LoopAudioClipFx Hero_Asuka_Gun_Loop_Fx;
        public FxAudioSourceClip Hero_Asuka_Missile_ShotFx;
        public FxAudioSourceClip Hero_Asuka_Missile_HitFx;
        public FxAudioSourceClip Hero_Asuka_Upgrade_Fx;
        public  FxAudioSourceClip Hero_Asuka_Laser_Start_Fx;
        public LoopAudioClipFx Hero_Asuka_Laser_Loop_Fx;
        public FxAudioSourceClip Hero_Asuka_Laser_EndFx;
        public FxAudioSourceClip Hero_Asuka_TrapFx;
        public FxAudioSourceClip Hero_Asuka_BombFx;

        [GroupUntilNext("Hero_Fighter")]
        public FxAudioSourceClip Hero_Fighter_AtkFx;
        public FxAudioSourceClip Hero_Fighter_BlockFx;
        /// <summary>
        /// Skill_1 is split into five numbered slots, _1Fx to _5Fx, and each one is a separate
        /// serialized entry.
        /// </summary>
        public FxAudioSourceClip Hero_Fighter_Skill_1_1Fx;
        public FxAudioSourceClip Hero_Fighter_Skill_1_2Fx;
        public FxAudioSourceClip Hero_Fighter_Skill_1_3Fx;
        public FxAudioSourceClip Hero_Fighter_Skill_1_4Fx;
        public FxAudioSourceClip Hero_Fighter_Skill_1_5Fx;
        public FxAudioSourceClip Hero_Fighter_Laser_StartFx;
        public LoopAudioClipFx Hero_Fighter_Laser_Loop_Fx;
        public FxAudioSourceClip Hero_Fighter_Laser_EndFx;

        [GroupUntilNext("Hero_BlackCat")]
        public FxAudioSourceClip Hero_BlackCat_AtkFx;
        public FxAudioSourceClip Hero_BlackCat_Anubis_AtkFx;
        public FxAudioSourceClip Hero_BlackCat_Skill_1_Fx;
        public FxAudioSourceClip Hero_BlackCat_Skill_2_Dog_Fx;
        public FxAudioSourceClip Hero_BlackCat_Skill_2_Cat_Fx;
        public FxAudioSourceClip Hero_BlackCat_Skill_3_Fx;

        [GroupUntilNext("Hero_Fairy")]
        public FxAudioSourceClip Hero_Fairy_Skill_3Fx;
        
        [GroupUntilNext("Hero_FireDragon")]
        public FxAudioSourceClip Hero_FireDragon_AtkFx;
        public FxAudioSourceClip Hero_FireDragon_Skill_1_Fx;
        public FxAudioSourceClip Hero_FireDragon_Skill_2_Fx;
        public FxAudioSourceClip Hero_FireDragon_Skill_3_Fx;

        [GroupUntilNext("Hero_SuperPani")]
        public FxAudioSourceClip Hero_SuperPani_Atk_Fx;
        public FxAudioSourceClip Hero_SuperPani_Skill_1_Fx;
        public FxAudioSourceClip Hero_SuperPani_Skill_2_Fx;
        public FxAudioSourceClip Hero_SuperPani_Skill_3_Fx;
        public FxAudioSourceClip Hero_SuperPani_Move_Fx;
    }
}
