/*
 * Audio component based on BaseLevelAudio with three effect clips from the shared EggAudioFxSo
 * asset. SetAudioFx assigns them after the base clips, and PreLoad preloads them after the base
 * preload.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_4_3 : BaseLevelAudio
    {
        public static Level_Audio_Level_4_3 Instance;
        public FxAudioSourceClip Level_4_3_Door_Fx { get; set; }
        public FxAudioSourceClip Level_4_3_Wiznan_1_Fx { get; set; }
        public FxAudioSourceClip Level_4_3_Wiznan_2_Fx { get; set; }
        protected override void Awake()
        {
            // Set before base.Awake so the static reference is ready during base setup. Each later
            // Awake of this type overwrites it.
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Level_4_3_Door_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_3_Door_Fx;
            Level_4_3_Wiznan_1_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_3_Wiznan_1_Fx;
            Level_4_3_Wiznan_2_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_3_Wiznan_2_Fx;
        }

        protected override void PreLoad()
        {
            base.PreLoad();
            // Reads values assigned in SetAudioFx, so that method has to run first.
            Level_4_3_Door_Fx.PreLoad();
            Level_4_3_Wiznan_1_Fx.PreLoad();
            Level_4_3_Wiznan_2_Fx.PreLoad();
        }
    }
}
