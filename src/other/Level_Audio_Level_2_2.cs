/*
 * Level 2_2 audio: on Awake, sets the static Instance, copies six effect clips from the shared
 * EggAudioFxSo singleton in SetAudioFx, and preloads them in PreLoad in the same grouping.
 * Base.Awake calls SetAudioFx before PreLoad, which PreLoad depends on. Other scripts access the
 * clips through Instance.
 */
using data;
using so;
using other;
using UnityEngine;

namespace other
{
    public class Level_Audio_Level_2_2 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_2_2 Instance;

        #endregion

        #region  fx

        public FxAudioSourceClip Level_2_2_kirbyFx { get; set; }

        /// <summary>
        /// Paired clips for one object; both are assigned and preloaded together.
        /// </summary>
        public FxAudioSourceClip Level_2_2_TimeMachine_ReadyFx { get; set; }
        public FxAudioSourceClip Level_2_2_TimeMachine_ClickFx { get; set; }

        public FxAudioSourceClip Level_2_2_SaerBoatFx { get; set; }

        public FxAudioSourceClip Level_2_2_StoneGate_JumpFx { get; set; }
        public FxAudioSourceClip Level_2_2_StoneGate_TransformFx { get; set; }

        #endregion

        protected override void Awake()
        {
            Instance = this;

            base.Awake();
        }
        
        protected override void SetAudioFx() 
        {
            base.SetAudioFx();

            // All six clips here come from EggAudioFxSo; a new clip needs an asset field, an
            // assignment here and a PreLoad call.
            Level_2_2_kirbyFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_2_kirbyFx;

            Level_2_2_TimeMachine_ReadyFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_2_TimeMachine_ReadyFx;
            Level_2_2_TimeMachine_ClickFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_2_TimeMachine_ClickFx;

            Level_2_2_SaerBoatFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_2_SaerBoatFx;

            Level_2_2_StoneGate_JumpFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_2_StoneGate_JumpFx;
            Level_2_2_StoneGate_TransformFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_2_StoneGate_TransformFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();

            // Preloads every clip assigned above, in matching groups, so each exposed clip is
            // loaded.
            Level_2_2_kirbyFx.PreLoad();

            Level_2_2_TimeMachine_ReadyFx.PreLoad();
            Level_2_2_TimeMachine_ClickFx.PreLoad();

            Level_2_2_SaerBoatFx.PreLoad();

            Level_2_2_StoneGate_JumpFx.PreLoad();
            Level_2_2_StoneGate_TransformFx.PreLoad();
        }
        
    }
}
