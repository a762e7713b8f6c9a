/*
 * Level 1_1 audio: on Awake, sets the static Instance, takes its one effect clip from the shared
 * EggAudioFxSo singleton, and preloads that clip.
 */
using data;
using UnityEngine;
using so;

namespace other
{
    public class Level_Audio_Level_1_1 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_1_1 Instance;

        #endregion

        #region  fx

        public FxAudioSourceClip Level_1_1_YaHaHaFx { get; set; }

        #endregion

        protected override void Awake()
        {
            // Set before base.Awake so Instance is already valid while clips load; the last
            // instance to wake overwrites it.
            Instance = this;

            base.Awake();
        }

        protected override void SetAudioFx() 
        {
            base.SetAudioFx();

            Level_1_1_YaHaHaFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_1_YaHaHaFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();
            // Relies on SetAudioFx having already assigned this property, which base.Awake
            // guarantees by calling it first.
            Level_1_1_YaHaHaFx.PreLoad();
        }

    }
}
