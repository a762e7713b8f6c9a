/*
 * Adds FireDragon's attack sound and three skill sounds to the shared hero clips, copying them
 * from the HeroAudioFxSo singleton after the base clips and then preloading them in the same
 * order.
 */
using data;
using hero;
using so;

namespace hero
{
    public class Hero_Audio_FireDragon : Hero_Audio<Hero_FireDragon>
    {
        public static Hero_Audio_FireDragon Instance;
        public FxAudioSourceClip Hero_FireDragon_AtkFx;
        public FxAudioSourceClip Hero_FireDragon_Skill_1_Fx;
        public FxAudioSourceClip Hero_FireDragon_Skill_2_Fx;
        public FxAudioSourceClip Hero_FireDragon_Skill_3_Fx;
        /// <summary>
        /// Instance is set before base.Init, so it already refers to this object during assignment
        /// and preload.
        /// </summary>
        public override void Init()
        {
            Instance = this;
            base.Init();
        }
        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Hero_FireDragon_AtkFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_FireDragon_AtkFx;
            Hero_FireDragon_Skill_1_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_FireDragon_Skill_1_Fx;
            Hero_FireDragon_Skill_2_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_FireDragon_Skill_2_Fx;
            Hero_FireDragon_Skill_3_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_FireDragon_Skill_3_Fx;
        }
        /// <summary>
        /// Base clips are preloaded first, then FireDragon's four.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_FireDragon_AtkFx.PreLoad();
            Hero_FireDragon_Skill_1_Fx.PreLoad();
            Hero_FireDragon_Skill_2_Fx.PreLoad();
            Hero_FireDragon_Skill_3_Fx.PreLoad();
        }
    }
}
