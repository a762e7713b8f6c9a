/*
 * Extends Level_Audio_Map_3 with one effect clip taken from the shared EggAudioFxSo asset,
 * assigned in SetAudioFx and preloaded in PreLoad, each after the base class has done its own
 * clips.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_3_4 : Level_Audio_Map_3
    {
        public static Level_Audio_Level_3_4 Instance;
        public FxAudioSourceClip Level_3_4_TomatoFx { get; set; }

        protected override void Awake()
        {
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Level_3_4_TomatoFx = SingletonSo<EggAudioFxSo>.Instance.Level_3_4_TomatoFx;
        }

        protected override void PreLoad()
        {
            base.PreLoad();
            // Reads the property that SetAudioFx fills, so that override must have run before this
            // call for the asset's entry to be the one preloaded.
            Level_3_4_TomatoFx.PreLoad();
        }
    }
}
