/*
 * Extends Level_Audio_Map_3 with seven effect clips. Six come from the shared BossAudioFxSo asset
 * and one from EggAudioFxSo. Awake publishes the component through a static reference before base
 * setup. SetAudioFx copies the clip references from the assets, and PreLoad preloads them in the
 * same order. Both overrides call the base class first, so the clips of Level_Audio_Map_3 are
 * handled before these. Level_Audio_Level_3_5_Challenge derives from this class and reuses all
 * seven clips.
 */
using cfg;
using UnityEngine;

using DG.Tweening;
using data;
using so;


namespace other
{
    public class Level_Audio_Level_3_5: Level_Audio_Map_3
    {
        /// <summary>
        /// Also assigned by Level_Audio_Level_3_5_Challenge.Awake, so while a challenge component
        /// is active, this can hold that subclass object.
        /// </summary>
        public static Level_Audio_Level_3_5 Instance;
        public FxAudioSourceClip Level_3_5_Boss_ShowFx { get; set; }
        public FxAudioSourceClip Level_3_5_Boss_ShotFx { get; set; }
        public FxAudioSourceClip Level_3_5_BossEndFx { get; set; }
        public FxAudioSourceClip Level_3_5_Boss_Reborn_1Fx { get; set; }
        public FxAudioSourceClip Level_3_5_Boss_Reborn_2Fx { get; set; }
        public FxAudioSourceClip Level_3_5_Boss_DuduFx { get; set; }
        public FxAudioSourceClip Level_3_5_MS_EggFx { get; set; }

        protected override void Awake()
        {
            // Set before base.Awake so the static reference already points here while the base
            // Awake runs.
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Level_3_5_Boss_ShowFx = SingletonSo<BossAudioFxSo>.Instance.Level_3_5_Boss_ShowFx;
            Level_3_5_Boss_ShotFx = SingletonSo<BossAudioFxSo>.Instance.Level_3_5_Boss_ShotFx;
            Level_3_5_BossEndFx = SingletonSo<BossAudioFxSo>.Instance.Level_3_5_BossEndFx;
            Level_3_5_Boss_Reborn_1Fx = SingletonSo<BossAudioFxSo>.Instance.Level_3_5_Boss_Reborn_1Fx;
            Level_3_5_Boss_Reborn_2Fx = SingletonSo<BossAudioFxSo>.Instance.Level_3_5_Boss_Reborn_2Fx;
            Level_3_5_Boss_DuduFx = SingletonSo<BossAudioFxSo>.Instance.Level_3_5_Boss_DuduFx;
            // Unlike the six clips above it, this entry is read from EggAudioFxSo.
            Level_3_5_MS_EggFx = SingletonSo<EggAudioFxSo>.Instance.Level_3_5_MS_EggFx;
        }

        protected override void PreLoad()
        {
            // Base clips are preloaded first. Every property below must already have been set by
            // SetAudioFx.
            base.PreLoad();
            Level_3_5_Boss_ShowFx.PreLoad();
            Level_3_5_Boss_ShotFx.PreLoad();
            Level_3_5_BossEndFx.PreLoad();
            Level_3_5_Boss_Reborn_1Fx.PreLoad();
            Level_3_5_Boss_Reborn_2Fx.PreLoad();
            Level_3_5_Boss_DuduFx.PreLoad();
            Level_3_5_MS_EggFx.PreLoad();
        }
    }
}
