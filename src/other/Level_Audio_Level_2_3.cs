/*
 * Level 2_3 audio: on Awake, sets the static Instance, assigns six effect clips from the shared
 * EggAudioFxSo singleton and preloads them. SetAudioFx runs before PreLoad via base.Awake, so each
 * property is set when preloaded. The clips fall into two groups of three, and both groups are
 * read from the same asset.
 */
using data;
using so;
using other;
using UnityEngine;

namespace other
{
    public class Level_Audio_Level_2_3 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_2_3 Instance;

        #endregion

        #region  fx

        /// <summary>
        /// First group of three: a first-trigger clip kept separate from the ordinary trigger clip,
        /// plus a show clip.
        /// </summary>
        public FxAudioSourceClip Level_2_3_BradMachine_First_TriggerFx { get; set; }
        public FxAudioSourceClip Level_2_3_BradMachine_TriggerFx { get; set; }
        public FxAudioSourceClip Level_2_3_BradMachine_ShowFx { get; set; }

        public FxAudioSourceClip Level_2_3_BradMachine_BreadJumpFx { get; set; }
        public FxAudioSourceClip Level_2_3_BradMachine_BreadPopFx { get; set; }
        public FxAudioSourceClip Level_2_3_BradMachine_ShockFx { get; set; }

        #endregion

        protected override void Awake()
        {
            Instance = this;

            base.Awake();
        }
        
        protected override void SetAudioFx() 
        {
            base.SetAudioFx();

            // Property names match the EggAudioFxSo fields one to one; renaming either side
            // requires changing the other and the PreLoad call.
            Level_2_3_BradMachine_First_TriggerFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_3_BradMachine_First_TriggerFx;
            Level_2_3_BradMachine_TriggerFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_3_BradMachine_TriggerFx;
            Level_2_3_BradMachine_ShowFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_3_BradMachine_ShowFx;


            Level_2_3_BradMachine_BreadJumpFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_3_BradMachine_BreadJumpFx;
            Level_2_3_BradMachine_BreadPopFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_3_BradMachine_BreadPopFx;
            Level_2_3_BradMachine_ShockFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_3_BradMachine_ShockFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();
            // Preloads both groups in the order they were assigned, so the set of loaded clips
            // matches the set exposed.
            Level_2_3_BradMachine_First_TriggerFx.PreLoad();
            Level_2_3_BradMachine_TriggerFx.PreLoad();
            Level_2_3_BradMachine_ShowFx.PreLoad();

            Level_2_3_BradMachine_BreadJumpFx.PreLoad();
            Level_2_3_BradMachine_BreadPopFx.PreLoad();
            Level_2_3_BradMachine_ShockFx.PreLoad();
        }
        
    }
}
