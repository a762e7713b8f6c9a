/*
 * Level 2_4 audio: on Awake, sets the static Instance, then SetAudioFx copies eight effect clips
 * from the shared EggAudioFxSo singleton and PreLoad preloads all of them. Base.Awake guarantees
 * that order, which PreLoad needs because it calls into each assigned property. Clips are grouped
 * by the object they belong to, and other scripts read them through Instance.
 */
using data;
using so;
using other;
using UnityEngine;


namespace other
{
    public class Level_Audio_Level_2_4 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_2_4 Instance;

        #endregion

        #region  fx

        public FxAudioSourceClip Level_2_4_PullSwitchFx { get; set; }

        public FxAudioSourceClip Level_2_4_Train_RingFx { get; set; }

        /// <summary>
        /// Two arrival clips, one per train variant, kept as separate properties so each can be
        /// played on its own.
        /// </summary>
        public FxAudioSourceClip Level_2_4_Train_HikarianNozomi_ComeFx { get; set; }
        public FxAudioSourceClip Level_2_4_Train_BlackExpress_ComeFx { get; set; }

        public FxAudioSourceClip Level_2_4_PoisonFactory_SuccessFx { get; set; }
        public FxAudioSourceClip Level_2_4_PoisonFactory_FailFx { get; set; }

        public FxAudioSourceClip Level_2_4_Chair_Sit_Fx { get; set; }

        public FxAudioSourceClip Level_2_4_Chair_SitBackFx { get; set; }

        #endregion

        protected override void Awake()
        {
            Instance = this;

            base.Awake();
        }

        protected override void SetAudioFx() 
        {
            base.SetAudioFx();
            
            // Every assignment reads the same singleton asset; a property left out here would be
            // unset when PreLoad reaches it.
            Level_2_4_PullSwitchFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_4_PullSwitchFx;
            
            Level_2_4_Train_RingFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_4_Train_RingFx;
            
            Level_2_4_Train_HikarianNozomi_ComeFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_4_Train_HikarianNozomi_ComeFx;
            Level_2_4_Train_BlackExpress_ComeFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_4_Train_BlackExpress_ComeFx;
            
            Level_2_4_PoisonFactory_SuccessFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_4_PoisonFactory_SuccessFx;
            Level_2_4_PoisonFactory_FailFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_4_PoisonFactory_FailFx;

            Level_2_4_Chair_Sit_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_2_4_Chair_Sit_Fx;

            Level_2_4_Chair_SitBackFx = SingletonSo<EggAudioFxSo>.Instance.Level_2_4_Chair_SitBackFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();
            // Preloads all eight clips, following the grouping used in SetAudioFx.
            Level_2_4_PullSwitchFx.PreLoad();
            Level_2_4_Train_RingFx.PreLoad();
            Level_2_4_Train_HikarianNozomi_ComeFx.PreLoad();
            Level_2_4_Train_BlackExpress_ComeFx.PreLoad();

            Level_2_4_PoisonFactory_SuccessFx.PreLoad();
            Level_2_4_PoisonFactory_FailFx.PreLoad();

            Level_2_4_Chair_Sit_Fx.PreLoad();
            Level_2_4_Chair_SitBackFx.PreLoad();
        }   
    }
}
