/*
 * Adds Asuka's gun, missile, upgrade, laser, trap and bomb sounds to the shared hero clips,
 * copying them from the HeroAudioFxSo singleton and then preloading them. The gun loop and laser
 * loop are LoopAudioClipFx, while the laser start and end are separate FxAudioSourceClip entries
 * around the loop. Every override calls base first, so the shared clips are handled before
 * Asuka's.
 */
using data;
using hero;
using other;
using so;

namespace hero
{
    public class Hero_Audio_Asuka : Hero_Audio<Hero_Asuka>
    {
        public static Hero_Audio_Asuka Instance;
        /// <summary>
        /// Looping clip type, preloaded through the same PreLoad call as the other clips.
        /// </summary>
        public LoopAudioClipFx Hero_Asuka_Gun_Loop_Fx { get; set; }
        public FxAudioSourceClip Hero_Asuka_Missile_ShotFx { get; set; }
        public FxAudioSourceClip Hero_Asuka_Missile_HitFx { get; set; }
        public FxAudioSourceClip Hero_Asuka_Upgrade_Fx { get; set; }
        public FxAudioSourceClip Hero_Asuka_Laser_Start_Fx { get; set; }
        public LoopAudioClipFx Hero_Asuka_Laser_Loop_Fx { get; set; }
        public FxAudioSourceClip Hero_Asuka_Laser_EndFx { get; set; }
        public FxAudioSourceClip Hero_Asuka_TrapFx { get; set; }
        public FxAudioSourceClip Hero_Asuka_BombFx { get; set; }
        /// <summary>
        /// Instance is assigned before base.Init, so it refers to this object while the clips are
        /// assigned and preloaded.
        /// </summary>
        public override void Init()
        {
            Instance = this;
            base.Init();
        }
        /// <summary>
        /// The base assignment runs first, so the born, move and skill-cooldown clips are set
        /// before Asuka's own.
        /// </summary>
        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Hero_Asuka_Gun_Loop_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_Gun_Loop_Fx;
            Hero_Asuka_Missile_ShotFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_Missile_ShotFx;
            Hero_Asuka_Missile_HitFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_Missile_HitFx;
            Hero_Asuka_Upgrade_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_Upgrade_Fx;
            Hero_Asuka_Laser_Start_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_Laser_Start_Fx;
            Hero_Asuka_Laser_Loop_Fx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_Laser_Loop_Fx;
            Hero_Asuka_Laser_EndFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_Laser_EndFx;
            Hero_Asuka_TrapFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_TrapFx;
            Hero_Asuka_BombFx = SingletonSo<HeroAudioFxSo>.Instance.Hero_Asuka_BombFx;
        }
        /// <summary>
        /// Preloads the shared clips first, then all nine of Asuka's in declaration order.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Hero_Asuka_Gun_Loop_Fx.PreLoad();
            Hero_Asuka_Missile_ShotFx.PreLoad();
            Hero_Asuka_Missile_HitFx.PreLoad();
            Hero_Asuka_Upgrade_Fx.PreLoad();
            Hero_Asuka_Laser_Start_Fx.PreLoad();
            Hero_Asuka_Laser_Loop_Fx.PreLoad();
            Hero_Asuka_Laser_EndFx.PreLoad();
            Hero_Asuka_TrapFx.PreLoad();
            Hero_Asuka_BombFx.PreLoad();
        }
    }
}
