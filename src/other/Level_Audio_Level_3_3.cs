/*
 * Extends Level_Audio_Map_3 with one more effect clip. SetAudioFx copies it from the shared
 * EggAudioFxSo asset after the base assignments, and PreLoad preloads it after the base clips.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_3_3 : Level_Audio_Map_3
    {
        /// <summary>
        /// Overwritten by every Awake, so it refers to the most recently awakened component of this
        /// type and stays null until one has awakened.
        /// </summary>
        public static Level_Audio_Level_3_3 Instance;
        public FxAudioSourceClip Level_3_3_GozilaFx { get; set; }
        protected override void Awake()
        {
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            Level_3_3_GozilaFx = SingletonSo<EggAudioFxSo>.Instance.Level_3_3_GozilaFx;
        }

        protected override void PreLoad()
        {
            base.PreLoad();
            Level_3_3_GozilaFx.PreLoad();
        }
    }
}
