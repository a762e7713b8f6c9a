/*
 * Level 3_1 audio: derives from Level_Audio_Map_3 instead of BaseLevelAudio, sets its static
 * Instance, then adds one looping clip from EggAudioFxSo on top of what the parent sets up and
 * preloads.
 */
using data;
using other;
using UnityEngine;
using so;

namespace other
{
    public class Level_Audio_Level_3_1 : Level_Audio_Map_3

    {
        #region  源
        public static Level_Audio_Level_3_1 Instance;

        #endregion

        #region  fx

        public LoopAudioClipFx Level_3_1_ShellSing_LoopFx { get; set; }
 
        #endregion

        protected override void Awake()
        {
            Instance = this;

            base.Awake();
        }

        protected override void SetAudioFx() 
        {
            // Calls the parent version first so its assignments complete before this level's loop
            // clip is added.
            base.SetAudioFx();

            Level_3_1_ShellSing_LoopFx = SingletonSo<EggAudioFxSo>.Instance.Level_3_1_ShellSing_LoopFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();
            Level_3_1_ShellSing_LoopFx.PreLoad();
        }
    }
}
