/*
 * Audio component, based directly on BaseLevelAudio, that holds five effect clips. Awake publishes
 * it through a static reference before base setup. SetAudioFx copies each clip reference from the
 * shared EggAudioFxSo asset after the base assignments. PreLoad then preloads those five after the
 * base clips, in the order they were assigned.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_4_1 : BaseLevelAudio
    {
        public static Level_Audio_Level_4_1 Instance;
        public FxAudioSourceClip Level_4_1_Mush_HitFx { get; set; }
        public FxAudioSourceClip Level_4_1_Mush_DeadFx { get; set; }
        public FxAudioSourceClip Level_4_1_Knock_NormalFx { get; set; }
        public FxAudioSourceClip Level_4_1_Knock_FinalFx { get; set; }
        public FxAudioSourceClip Level_4_1_Monkey_UpgradeFx { get; set; }
        protected override void Awake()
        {
            // Overwritten on each Awake; stays null until a component of this type has awakened.
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            // The properties hold the asset's own clip objects as returned by
            // EggAudioFxSo.Instance, so every level component reading the same entry shares them.
            Level_4_1_Mush_HitFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_1_Mush_HitFx;
            Level_4_1_Mush_DeadFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_1_Mush_DeadFx;
            Level_4_1_Knock_NormalFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_1_Knock_NormalFx;
            Level_4_1_Knock_FinalFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_1_Knock_FinalFx;
            Level_4_1_Monkey_UpgradeFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_1_Monkey_UpgradeFx;
        }

        protected override void PreLoad()
        {
            base.PreLoad();
            // Depends on SetAudioFx having run first; otherwise these properties have not yet
            // received the asset's entries.
            Level_4_1_Mush_HitFx.PreLoad();
            Level_4_1_Mush_DeadFx.PreLoad();
            Level_4_1_Knock_NormalFx.PreLoad();
            Level_4_1_Knock_FinalFx.PreLoad();
            Level_4_1_Monkey_UpgradeFx.PreLoad();
        }
    }
}
