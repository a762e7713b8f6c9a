/*
 * Adds Alice's blue and red hit sounds, two BianShen skill sounds and an extra-damage hit sound to
 * the shared hero clips. Each override calls base first, so the shared clips are assigned and
 * preloaded before Alice's, all taken from the HeroAudioFxSo singleton.
 */
using data;
using hero;
using other;
using so;

namespace hero
{
    public class Hero_Audio_Alice : Hero_Audio<Hero_Alice>
    {
        /// <summary>
        /// Typed handle to the same object that BaseHeroAudio refers to after Init.
        /// </summary>
        public static Hero_Audio_Alice Instance;
        public FxAudioSourceClip Hero_Alice_Blue_HitFx { get; set; }
        public FxAudioSourceClip Hero_Alice_Red_HitFx { get; set; }
        public FxAudioSourceClip Hero_Alice_BianShen_Skill_12_Fx { get; set; }
        public FxAudioSourceClip Hero_Alice_BianShen_Skill_3_Fx { get; set; }
        public FxAudioSourceClip Hero_Alice_ExtraDamage_HitFx { get; set; }
        /// <summary>
        /// Instance is set before base.Init, so it already refers to this object while SetAudioFx
        /// and PreLoad run.
        /// </summary>
        public override void Init()
        {
            Instance = this;
            base.Init();
        }
        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Hero_Alice_Blue_HitFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Alice_Blue_HitFx;
            Hero_Alice_Red_HitFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Alice_Red_HitFx;
            Hero_Alice_BianShen_Skill_12_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Alice_BianShen_Skill_12_Fx;
            Hero_Alice_BianShen_Skill_3_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Alice_BianShen_Skill_3_Fx;
            Hero_Alice_ExtraDamage_HitFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Alice_ExtraDamage_HitFx;
        }
        /// <summary>
        /// Preloads the shared clips, then Alice's five in the order they were assigned.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_Alice_Blue_HitFx.PreLoad();
            Hero_Alice_Red_HitFx.PreLoad();
            Hero_Alice_BianShen_Skill_12_Fx.PreLoad();
            Hero_Alice_BianShen_Skill_3_Fx.PreLoad();
            Hero_Alice_ExtraDamage_HitFx.PreLoad();
        }
    }
}
