/*
 * Level 2_5 audio: on Awake, sets the static Instance, assigns its clips and preloads them. Most
 * clips come from BossAudioFxSo; only the mask click comes from EggAudioFxSo. Two properties are
 * LoopAudioClipFx rather than FxAudioSourceClip, yet all go through the same PreLoad step.
 * SetAudioFx runs before PreLoad through base.Awake, so each property is set before preloading.
 */
using data;
using UnityEngine;
using so;
using other;

namespace other
{
    public class Level_Audio_Level_2_5 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_2_5 Instance;

        #endregion

        #region  fx

        public FxAudioSourceClip Level_2_5_DanceArea_ReadyFx { get; set; }
        public FxAudioSourceClip Level_2_5_DanceArea_QteSuccessFx { get; set; }
        public FxAudioSourceClip Level_2_5_DanceArea_QteFailFx { get; set; }
        public FxAudioSourceClip Level_2_5_DanceArea_CompleteFx { get; set; }
        /// <summary>
        /// Typed LoopAudioClipFx, unlike its four sibling clips, so it needs a matching field type
        /// on BossAudioFxSo.
        /// </summary>
        public LoopAudioClipFx Level_2_5_DanceArea_Point_LoopFx { get; set; }

        public FxAudioSourceClip Level_2_5_StoneBoss_SummonFx { get; set; }

        public LoopAudioClipFx Level_2_5_Boss_Final_1_AttackFx { get; set; }
        public FxAudioSourceClip Level_2_5_Boss_Final_5_Attack { get; set; }


        public FxAudioSourceClip Level_2_5_Mask_ClickFx { get; set; }
        #endregion

        protected override void Awake()
        {
            Instance = this;

            base.Awake();
        }

        protected override void SetAudioFx() 
        {
            base.SetAudioFx();

            // The dance-area, summon and final-attack clips all come from BossAudioFxSo.
            Level_2_5_DanceArea_ReadyFx = SingletonSo<BossAudioFxSo>.Instance.Level_2_5_DanceArea_ReadyFx;
            Level_2_5_DanceArea_QteSuccessFx = SingletonSo<BossAudioFxSo>.Instance.Level_2_5_DanceArea_QteSuccessFx;
            Level_2_5_DanceArea_QteFailFx = SingletonSo<BossAudioFxSo>.Instance.Level_2_5_DanceArea_QteFailFx;
            Level_2_5_DanceArea_CompleteFx = SingletonSo<BossAudioFxSo>.Instance.Level_2_5_DanceArea_CompleteFx;
            Level_2_5_DanceArea_Point_LoopFx = SingletonSo<BossAudioFxSo>.Instance.Level_2_5_DanceArea_Point_LoopFx;

            Level_2_5_StoneBoss_SummonFx = SingletonSo<BossAudioFxSo>.Instance.Level_2_5_StoneBoss_SummonFx;

            Level_2_5_Boss_Final_1_AttackFx = SingletonSo<BossAudioFxSo>.Instance.Level_2_5_Boss_Final_1_AttackFx;
            Level_2_5_Boss_Final_5_Attack = SingletonSo<BossAudioFxSo>.Instance.Level_2_5_Boss_Final_5_Attack;

            // The one clip in this level read from EggAudioFxSo instead of BossAudioFxSo.
            Level_2_5_Mask_ClickFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_5_Mask_ClickFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();

            Level_2_5_DanceArea_ReadyFx.PreLoad();
            Level_2_5_DanceArea_QteSuccessFx.PreLoad();
            Level_2_5_DanceArea_QteFailFx.PreLoad();
            Level_2_5_DanceArea_CompleteFx.PreLoad();
            // Loop clips are preloaded through the same PreLoad call as the one-shot clips.
            Level_2_5_DanceArea_Point_LoopFx.PreLoad();

            Level_2_5_StoneBoss_SummonFx.PreLoad();

            Level_2_5_Boss_Final_1_AttackFx.PreLoad();
            Level_2_5_Boss_Final_5_Attack.PreLoad();

            Level_2_5_Mask_ClickFx.PreLoad();
        }
        
    }
}
