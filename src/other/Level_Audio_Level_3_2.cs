/*
 * Adds one effect clip to the set Level_Audio_Map_3 manages. SetAudioFx copies the clip from the
 * shared EggAudioFxSo asset after the base assignments, and PreLoad preloads it after the base
 * clips.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_3_2 : Level_Audio_Map_3
    {
        public static Level_Audio_Level_3_2 Instance;
        public FxAudioSourceClip Level_3_2_BigWaterFlowerFx { get; set; }

        protected override void Awake()
        {
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Level_3_2_BigWaterFlowerFx = SingletonSo<EggAudioFxSo>.Instance.Level_3_2_BigWaterFlowerFx;
        }

        protected override void PreLoad()
        {
            base.PreLoad();
            Level_3_2_BigWaterFlowerFx.PreLoad();
        }
    }
}
