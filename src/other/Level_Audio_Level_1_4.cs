/*
 * Level 1_4 audio: on Awake, sets the static Instance, assigns three effect clips from the shared
 * EggAudioFxSo singleton, and preloads them. SetAudioFx must run before PreLoad because PreLoad
 * calls into the assigned properties.
 */
using data;
using UnityEngine;
using other;
using so;

namespace other
{
    public class Level_Audio_Level_1_4 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_1_4 Instance;

        #endregion

        #region  fx

        public FxAudioSourceClip Level_1_4_PickStoneFx { get; set; }

        public FxAudioSourceClip Level_1_4_ThrowStoneFx { get; set; }

        public FxAudioSourceClip Level_1_4_FaZhenGlowFx { get; set; }

        #endregion

        protected override void Awake()
        {
            Instance = this;

            base.Awake();
        }

        /// <summary>
        /// Calls the base hook first so any parent assignments happen before this level's three
        /// clips are read.
        /// </summary>
        protected override void SetAudioFx() 
        {
            base.SetAudioFx();

            Level_1_4_PickStoneFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_4_PickStoneFx;

            Level_1_4_ThrowStoneFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_4_ThrowStoneFx;

            Level_1_4_FaZhenGlowFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_4_FaZhenGlowFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();
            Level_1_4_PickStoneFx.PreLoad();
            Level_1_4_ThrowStoneFx.PreLoad();
            Level_1_4_FaZhenGlowFx.PreLoad();
        }

    }
}
