/*
 * Level 1_3 audio: on Awake, sets the static Instance, reads two effect clips from EggAudioFxSo,
 * then preloads both in that order.
 */
using data;
using so;
using UnityEngine;

namespace other
{
    public class Level_Audio_Level_1_3 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_1_3 Instance;

        #endregion

        #region  fx

        public FxAudioSourceClip Level_1_3_GuardianFx { get; set; }

        public FxAudioSourceClip Level_1_3_FrogEatFx { get; set; }

        #endregion

        protected override void Awake()
        {
            // Must precede base.Awake so Instance is valid while the clips are assigned and
            // preloaded.
            Instance = this;

            base.Awake();
        }

        protected override void SetAudioFx() 
        {
            base.SetAudioFx();

            Level_1_3_GuardianFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_3_GuardianFx;

            Level_1_3_FrogEatFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_3_FrogEatFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();
            Level_1_3_GuardianFx.PreLoad();
            Level_1_3_FrogEatFx.PreLoad();
        }

    }
}
