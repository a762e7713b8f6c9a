/*
 * Level 1_5 audio: on Awake, sets the static Instance, then assigns effect clips from two shared
 * singletons, one clip from EggAudioFxSo and the boss clips from BossAudioFxSo, and preloads them.
 * Base.Awake runs SetAudioFx before PreLoad, so every property is set before it is preloaded.
 * Other scripts read the clips through Instance.
 */
using data;
using UnityEngine;
using other;
using so;

namespace other
{
    public class Level_Audio_Level_1_5 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_1_5 Instance;

        #endregion

        #region  fx

        public FxAudioSourceClip Level_1_5_ERingFx { get; set; }

        #endregion

        #region  bossfx

        /// <summary>
        /// Boss clips; unlike the level clip above, all of these come from BossAudioFxSo rather
        /// than EggAudioFxSo.
        /// </summary>
        public FxAudioSourceClip Level_1_5_Boss_Appear_Fx { get; set; }
        public FxAudioSourceClip Level_1_5_Boss_Yell_1_Fx { get; set; }

        public FxAudioSourceClip Level_1_5_Boss_Yell_2_Fx { get; set; }

        public FxAudioSourceClip Level_1_5_Boss_Horn_Fx { get; set; }

        public FxAudioSourceClip Level_1_5_Boss_BossFlagIconFx { get; set; }

        public FxAudioSourceClip Level_1_5_Boss_Tentacle_AppearFx { get; set; }
        public FxAudioSourceClip Level_1_5_Boss_TentacleWarning_Fx { get; set; }
        public FxAudioSourceClip Level_1_5_Boss_TentacleBreakFx { get; set; }
        public FxAudioSourceClip Level_1_5_Boss_TentacleSpawnFx { get; set; }

        public FxAudioSourceClip Level_1_5_Boss_EggFx { get; set; }

        public FxAudioSourceClip Level_1_5_Boss_Dead_Fx { get; set; }

        #endregion

        protected override void Awake()
        {
            Instance = this;

            base.Awake();
        }

        protected override void SetAudioFx() 
        {
            base.SetAudioFx();


           // The only clip here taken from EggAudioFxSo; moving it to another asset means changing
           // this source as well.
           Level_1_5_ERingFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_5_ERingFx;

           // Each boss property mirrors the identically named field on BossAudioFxSo, so a rename
           // on the asset must be repeated here and in PreLoad.
           Level_1_5_Boss_Appear_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_Appear_Fx;
           Level_1_5_Boss_Yell_1_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_Yell_1_Fx;
           Level_1_5_Boss_Yell_2_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_Yell_2_Fx;
           Level_1_5_Boss_Horn_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_Horn_Fx;
           Level_1_5_Boss_BossFlagIconFx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_BossFlagIconFx;
           Level_1_5_Boss_Tentacle_AppearFx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_Tentacle_AppearFx;
           Level_1_5_Boss_TentacleWarning_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_TentacleWarning_Fx;
           Level_1_5_Boss_TentacleBreakFx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_TentacleBreakFx;
           Level_1_5_Boss_TentacleSpawnFx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_TentacleSpawnFx;
           Level_1_5_Boss_EggFx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_EggFx;
           Level_1_5_Boss_Dead_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_Dead_Fx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();
            // Preloads the level clip first, then every boss clip assigned in SetAudioFx.
            Level_1_5_ERingFx.PreLoad();

            Level_1_5_Boss_Appear_Fx.PreLoad();
            Level_1_5_Boss_Yell_1_Fx.PreLoad();
            Level_1_5_Boss_Yell_2_Fx.PreLoad();
            Level_1_5_Boss_Horn_Fx.PreLoad();
            Level_1_5_Boss_BossFlagIconFx.PreLoad();
            Level_1_5_Boss_Tentacle_AppearFx.PreLoad();
            Level_1_5_Boss_TentacleWarning_Fx.PreLoad();
            Level_1_5_Boss_TentacleBreakFx.PreLoad();
            Level_1_5_Boss_TentacleSpawnFx.PreLoad();
            Level_1_5_Boss_EggFx.PreLoad();
            Level_1_5_Boss_Dead_Fx.PreLoad();
            
            Level_1_5_Boss_Tentacle_AppearFx.PreLoad();
            Level_1_5_Boss_TentacleWarning_Fx.PreLoad();
            Level_1_5_Boss_TentacleBreakFx.PreLoad();
            Level_1_5_Boss_TentacleSpawnFx.PreLoad();
            Level_1_5_Boss_EggFx.PreLoad();
            Level_1_5_Boss_Dead_Fx.PreLoad();
        }
    }
}
