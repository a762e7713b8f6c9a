/*
 * Audio component based on BaseLevelAudio with six clips from two shared assets. Three come from
 * BossAudioFxSo, one of them a LoopAudioClipFx rather than a FxAudioSourceClip. The other three
 * come from EggAudioFxSo. SetAudioFx copies the references after the base assignments, and PreLoad
 * preloads them in the same order after the base clips.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_5_1 : BaseLevelAudio
    {
        public static Level_Audio_Level_5_1 Instance;
        public FxAudioSourceClip Level_5_1_Bayna_EnterFx { get; set; }
        public FxAudioSourceClip Level_5_1_Bayna_ShadowFx { get; set; }
        /// <summary>
        /// Typed LoopAudioClipFx, not FxAudioSourceClip, so it must be assigned from the matching
        /// BossAudioFxSo entry of that type.
        /// </summary>
        public LoopAudioClipFx Level_5_1_Bayna_TransformFx { get; set; }
        public FxAudioSourceClip Level_5_1_WaterTank_ClickFx { get; set; }
        public FxAudioSourceClip Level_5_1_WaterTank_BrokenFx { get; set; }
        /// <summary>
        /// Holds the EggAudioFxSo entry with this exact name, read in SetAudioFx like the others.
        /// </summary>
        public FxAudioSourceClip Level_1_2_DevilSheepBianShengFx { get; set; }
        protected override void Awake()
        {
            // Set before base.Awake and replaced by each later Awake of this type.
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Level_5_1_Bayna_EnterFx = SingletonSo<BossAudioFxSo>.Instance.Level_5_1_Bayna_EnterFx;
            Level_5_1_Bayna_ShadowFx = SingletonSo<BossAudioFxSo>.Instance.Level_5_1_Bayna_ShadowFx;
            Level_5_1_Bayna_TransformFx = SingletonSo<BossAudioFxSo>.Instance.Level_5_1_Bayna_TransformFx;
            Level_5_1_WaterTank_ClickFx = SingletonSo<EggAudioFxSo>.Instance.Level_5_1_WaterTank_ClickFx;
            Level_5_1_WaterTank_BrokenFx = SingletonSo<EggAudioFxSo>.Instance.Level_5_1_WaterTank_BrokenFx;
            // The last three assignments read EggAudioFxSo rather than BossAudioFxSo.
            Level_1_2_DevilSheepBianShengFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_2_DevilSheepBianShengFx;
        }

        protected override void PreLoad()
        {
            // Runs the base preload before these six. Each property must already have been set by
            // SetAudioFx.
            base.PreLoad();
            Level_5_1_Bayna_EnterFx.PreLoad();
            Level_5_1_Bayna_ShadowFx.PreLoad();
            Level_5_1_Bayna_TransformFx.PreLoad();
            Level_5_1_WaterTank_ClickFx.PreLoad();
            Level_5_1_WaterTank_BrokenFx.PreLoad();
            Level_1_2_DevilSheepBianShengFx.PreLoad();
        }
    }
}
