/*
 * Level 2_1 audio: on Awake, sets the static Instance, assigns three effect clips from the shared
 * EggAudioFxSo singleton, and preloads each. The base Awake order ensures assignment comes before
 * preloading.
 */
using data;
using so;
using other;
using UnityEngine;

namespace other
{
    public class Level_Audio_Level_2_1 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_2_1 Instance;

        #endregion

        #region  fx

        public FxAudioSourceClip Level_2_1_BellRingFx { get; set; }

        public FxAudioSourceClip Level_2_1_SealFx { get; set; }

        public FxAudioSourceClip Level_2_1_BalloonFx { get; set; }

        #endregion

        protected override void Awake()
        {
            // Assigned before base.Awake so the handle exists before any clip setup runs.
            Instance = this;

            base.Awake();
        }
        
        protected override void SetAudioFx() 
        {
            base.SetAudioFx();

            Level_2_1_BellRingFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_1_BellRingFx;

            Level_2_1_SealFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_1_SealFx;

            Level_2_1_BalloonFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_1_BalloonFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();

            Level_2_1_BellRingFx.PreLoad();
            Level_2_1_SealFx.PreLoad();
            Level_2_1_BalloonFx.PreLoad();
        }
    }
}
