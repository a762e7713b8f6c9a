/*
 * Adds Hammer's normal hit, skill-3 hit, skill-1 and skill-3 sounds to the shared hero clips. They
 * are copied from the HeroAudioFxSo singleton after the base clips and preloaded after them.
 */
using data;
using hero;
using so;

namespace hero
{
    public class Hero_Audio_Hammer : Hero_Audio<Hero_Hammer>
    {
        public static Hero_Audio_Hammer Instance;
        public FxAudioSourceClip Hero_Hammer_HitFx { get; set; }
        public FxAudioSourceClip Hero_Hammer_Skill_3_HitFx { get; set; }
        public FxAudioSourceClip Hero_Hammer_Skill_1_Fx { get; set; }
        public FxAudioSourceClip Hero_Hammer_Skill_3_Fx { get; set; }
        /// <summary>
        /// Instance is set before base.Init, so it is valid while SetAudioFx and PreLoad run.
        /// </summary>
        public override void Init()
        {
            Instance = this;
            base.Init();
        }
        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Hero_Hammer_HitFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Hammer_HitFx;
            Hero_Hammer_Skill_3_HitFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Hammer_Skill_3_HitFx;
            Hero_Hammer_Skill_1_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Hammer_Skill_1_Fx;
            Hero_Hammer_Skill_3_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Hammer_Skill_3_Fx;
        }
        /// <summary>
        /// Preloads the shared clips, then Hammer's four in assignment order.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_Hammer_HitFx.PreLoad();
            Hero_Hammer_Skill_3_HitFx.PreLoad();
            Hero_Hammer_Skill_1_Fx.PreLoad();
            Hero_Hammer_Skill_3_Fx.PreLoad();
        }
    }
}
