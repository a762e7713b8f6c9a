/*
 * Adds six BlackCat sounds to the shared hero clips: attack, Anubis attack, skill 1, dog and cat
 * variants of skill 2, and skill 3. They are copied from the HeroAudioFxSo singleton after the
 * base clips and preloaded after them.
 */
using data;
using hero;
using so;

namespace hero
{
    public class Hero_Audio_BlackCat : Hero_Audio<Hero_BlackCat>
    {
        /// <summary>
        /// Typed handle to this object, set at the start of Init.
        /// </summary>
        public static Hero_Audio_BlackCat Instance;
        public FxAudioSourceClip Hero_BlackCat_AtkFx { get; set; }
        public FxAudioSourceClip Hero_BlackCat_Anubis_AtkFx { get; set; }
        public FxAudioSourceClip Hero_BlackCat_Skill_1_Fx { get; set; }
        public FxAudioSourceClip Hero_BlackCat_Skill_2_Dog_Fx { get; set; }
        public FxAudioSourceClip Hero_BlackCat_Skill_2_Cat_Fx { get; set; }
        public FxAudioSourceClip Hero_BlackCat_Skill_3_Fx { get; set; }
        /// <summary>
        /// Instance is set before base.Init, so it is already valid while SetAudioFx and PreLoad
        /// run.
        /// </summary>
        public override void Init()
        {
            Instance = this;
            base.Init();
        }
        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Hero_BlackCat_AtkFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_BlackCat_AtkFx;
            Hero_BlackCat_Anubis_AtkFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_BlackCat_Anubis_AtkFx;
            Hero_BlackCat_Skill_1_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_BlackCat_Skill_1_Fx;
            Hero_BlackCat_Skill_2_Dog_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_BlackCat_Skill_2_Dog_Fx;
            Hero_BlackCat_Skill_2_Cat_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_BlackCat_Skill_2_Cat_Fx;
            Hero_BlackCat_Skill_3_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_BlackCat_Skill_3_Fx;
        }
        /// <summary>
        /// Base clips are preloaded first, then BlackCat's six in assignment order.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_BlackCat_AtkFx.PreLoad();
            Hero_BlackCat_Anubis_AtkFx.PreLoad();
            Hero_BlackCat_Skill_1_Fx.PreLoad();
            Hero_BlackCat_Skill_2_Dog_Fx.PreLoad();
            Hero_BlackCat_Skill_2_Cat_Fx.PreLoad();
            Hero_BlackCat_Skill_3_Fx.PreLoad();
        }
    }
}
