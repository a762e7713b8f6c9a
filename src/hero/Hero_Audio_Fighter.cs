/*
 * Adds Fighter's attack, block, five skill-1 step sounds and a laser start, loop and end to the
 * shared hero clips. They are copied from the HeroAudioFxSo singleton and preloaded after the base
 * clips. The laser loop is a LoopAudioClipFx; every other clip is an FxAudioSourceClip. All of
 * them are public fields.
 */
using data;
using hero;
using other;
using so;

namespace hero
{
    public class Hero_Audio_Fighter : Hero_Audio<Hero_Fighter>
    {
        /// <summary>
        /// Typed handle to this object, assigned only after base.Init finishes.
        /// </summary>
        public static Hero_Audio_Fighter Instance;
        public FxAudioSourceClip Hero_Fighter_AtkFx;
        public FxAudioSourceClip Hero_Fighter_BlockFx;
        /// <summary>
        /// The five Skill_1 clips are separate entries, numbered 1 to 5.
        /// </summary>
        public FxAudioSourceClip Hero_Fighter_Skill_1_1Fx;
        public FxAudioSourceClip Hero_Fighter_Skill_1_2Fx;
        public FxAudioSourceClip Hero_Fighter_Skill_1_3Fx;
        public FxAudioSourceClip Hero_Fighter_Skill_1_4Fx;
        public FxAudioSourceClip Hero_Fighter_Skill_1_5Fx;
        public FxAudioSourceClip Hero_Fighter_Laser_StartFx;
        /// <summary>
        /// Looping clip, placed between the separate laser start and end clips.
        /// </summary>
        public LoopAudioClipFx Hero_Fighter_Laser_Loop_Fx;
        public FxAudioSourceClip Hero_Fighter_Laser_EndFx;
        /// <summary>
        /// Unlike the other hero audio classes, base.Init runs before Instance is set. While
        /// SetAudioFx and PreLoad run, Hero_Audio_Fighter.Instance still holds its earlier value,
        /// or null if it was never set, although BaseHeroAudio already refers to this object.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Instance = this;
        }
        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Hero_Fighter_AtkFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_AtkFx;
            Hero_Fighter_BlockFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_BlockFx;
            Hero_Fighter_Skill_1_1Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_Skill_1_1Fx;
            Hero_Fighter_Skill_1_2Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_Skill_1_2Fx;
            Hero_Fighter_Skill_1_3Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_Skill_1_3Fx;
            Hero_Fighter_Skill_1_4Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_Skill_1_4Fx;
            Hero_Fighter_Skill_1_5Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_Skill_1_5Fx;
            Hero_Fighter_Laser_StartFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_Laser_StartFx;
            Hero_Fighter_Laser_Loop_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_Laser_Loop_Fx;
            Hero_Fighter_Laser_EndFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Fighter_Laser_EndFx;
        }
        /// <summary>
        /// Preloads the shared clips, then Fighter's ten in assignment order.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_Fighter_AtkFx.PreLoad();
            Hero_Fighter_BlockFx.PreLoad();
            Hero_Fighter_Skill_1_1Fx.PreLoad();
            Hero_Fighter_Skill_1_2Fx.PreLoad();
            Hero_Fighter_Skill_1_3Fx.PreLoad();
            Hero_Fighter_Skill_1_4Fx.PreLoad();
            Hero_Fighter_Skill_1_5Fx.PreLoad();
            Hero_Fighter_Laser_StartFx.PreLoad();
            Hero_Fighter_Laser_Loop_Fx.PreLoad();
            Hero_Fighter_Laser_EndFx.PreLoad();
        }
    }
}
