/*
 * Adds one skill-3 sound for Fairy, assigned and preloaded after the shared hero clips.
 */
using data;
using hero;
using so;

namespace hero
{
    public class Hero_Audio_Fairy : Hero_Audio<Hero_Fairy>
    {
        public static Hero_Audio_Fairy Instance;
        /// <summary>
        /// A public field, unlike the base class's clip properties.
        /// </summary>
        public FxAudioSourceClip Hero_Fairy_Skill_3Fx;
        public override void Init()
        {
            Instance = this;
            base.Init();
        }
        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Hero_Fairy_Skill_3Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fairy_Skill_3Fx;
        }
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_Fairy_Skill_3Fx.PreLoad();
        }
    }
}
