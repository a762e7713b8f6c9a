/*
 * Adds SuperPani's attack, three skill sounds and its own move sound to the shared hero clips. The
 * move sound is a separate field beside the inherited HeroMoveFx. All of them are copied from the
 * HeroAudioFxSo singleton after the base clips and preloaded after them.
 */
using data;
using hero;
using so;

namespace hero
{
    public class Hero_Audio_SuperPani : Hero_Audio<Hero_SuperPani>
    {
        public static Hero_Audio_SuperPani Instance;
        public FxAudioSourceClip Hero_SuperPani_Atk_Fx;
        public FxAudioSourceClip Hero_SuperPani_Skill_1_Fx;
        public FxAudioSourceClip Hero_SuperPani_Skill_2_Fx;
        public FxAudioSourceClip Hero_SuperPani_Skill_3_Fx;
        /// <summary>
        /// Separate from the inherited HeroMoveFx; both are assigned and preloaded.
        /// </summary>
        public FxAudioSourceClip Hero_SuperPani_Move_Fx;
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
            Hero_SuperPani_Atk_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_SuperPani_Atk_Fx;
            Hero_SuperPani_Skill_1_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_SuperPani_Skill_1_Fx;
            Hero_SuperPani_Skill_2_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_SuperPani_Skill_2_Fx;
            Hero_SuperPani_Skill_3_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_SuperPani_Skill_3_Fx;
            Hero_SuperPani_Move_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_SuperPani_Move_Fx;
        }
        /// <summary>
        /// Base clips first, then SuperPani's five in assignment order.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_SuperPani_Atk_Fx.PreLoad();
            Hero_SuperPani_Skill_1_Fx.PreLoad();
            Hero_SuperPani_Skill_2_Fx.PreLoad();
            Hero_SuperPani_Skill_3_Fx.PreLoad();
            Hero_SuperPani_Move_Fx.PreLoad();
        }
    }
}
