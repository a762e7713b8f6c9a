/*
 * Adds Witch's hit sound and three skill sounds to the shared hero clips, copying them from the
 * HeroAudioFxSo singleton after the base clips and then preloading them.
 */
using data;
using hero;
using so;

namespace hero
{
    public class Hero_Audio_Witch : Hero_Audio<Hero_Witch>
    {
        public static Hero_Audio_Witch Instance;
        public FxAudioSourceClip Hero_Witch_Hit_Fx;
        public FxAudioSourceClip Hero_Witch_Skill_1_Fx;
        public FxAudioSourceClip Hero_Witch_Skill_2_Fx;
        public FxAudioSourceClip Hero_Witch_Skill_3_Fx;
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
            Hero_Witch_Hit_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Witch_Hit_Fx;
            Hero_Witch_Skill_1_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Witch_Skill_1_Fx;
            Hero_Witch_Skill_2_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Witch_Skill_2_Fx;
            Hero_Witch_Skill_3_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Witch_Skill_3_Fx;
        }
        /// <summary>
        /// Preloads the shared clips, then Witch's four in assignment order.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_Witch_Hit_Fx.PreLoad();
            Hero_Witch_Skill_1_Fx.PreLoad();
            Hero_Witch_Skill_2_Fx.PreLoad();
            Hero_Witch_Skill_3_Fx.PreLoad();
        }
    }
}
