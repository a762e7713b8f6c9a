/*
 * Audio component based on BaseLevelAudio that holds seven effect clips, all read from the shared
 * BossAudioFxSo asset. Awake publishes the component through a static reference before base setup.
 * SetAudioFx copies the clip references after the base class has assigned its own. PreLoad
 * preloads the base clips and then these seven, in assignment order.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_4_5 : BaseLevelAudio
    {
        /// <summary>
        /// Overwritten on every Awake and null until a component of this type has awakened.
        /// </summary>
        public static Level_Audio_Level_4_5 Instance;
        public FxAudioSourceClip Level_4_5_Boss_Stage_1_ClipFx { get; set; }
        public FxAudioSourceClip Level_4_5_Boss_Stage_2_ClipFx { get; set; }
        public FxAudioSourceClip Level_4_5_Boss_Land_ClipFx { get; set; }
        public FxAudioSourceClip Level_4_5_Boss_DeadFx { get; set; }
        public FxAudioSourceClip Level_4_5_Boss_Blade_SkillFx { get; set; }
        public FxAudioSourceClip Level_4_5_Boss_Wizard_SkillFx { get; set; }
        public FxAudioSourceClip Level_4_5_Boss_Dead_2_Fx { get; set; }

        protected override void Awake()
        {
            // Assigned before base.Awake so the static reference is already set while base setup
            // runs.
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            // All seven entries come from BossAudioFxSo. The properties refer to the asset's
            // objects, which other components reading the same entries share.
            Level_4_5_Boss_Stage_1_ClipFx = SingletonSo<BossAudioFxSo>.Instance.Level_4_5_Boss_Stage_1_ClipFx;
            Level_4_5_Boss_Stage_2_ClipFx = SingletonSo<BossAudioFxSo>.Instance.Level_4_5_Boss_Stage_2_ClipFx;
            Level_4_5_Boss_Land_ClipFx = SingletonSo<BossAudioFxSo>.Instance.Level_4_5_Boss_Land_ClipFx;
            Level_4_5_Boss_DeadFx = SingletonSo<BossAudioFxSo>.Instance.Level_4_5_Boss_DeadFx;
            Level_4_5_Boss_Blade_SkillFx = SingletonSo<BossAudioFxSo>.Instance.Level_4_5_Boss_Blade_SkillFx;
            Level_4_5_Boss_Wizard_SkillFx = SingletonSo<BossAudioFxSo>.Instance.Level_4_5_Boss_Wizard_SkillFx;
            Level_4_5_Boss_Dead_2_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_4_5_Boss_Dead_2_Fx;
        }

        protected override void PreLoad()
        {
            // Base preload comes first. Every property below must already hold its asset entry
            // from SetAudioFx.
            base.PreLoad();
            Level_4_5_Boss_Stage_1_ClipFx.PreLoad();
            Level_4_5_Boss_Stage_2_ClipFx.PreLoad();
            Level_4_5_Boss_Land_ClipFx.PreLoad();
            Level_4_5_Boss_DeadFx.PreLoad();
            Level_4_5_Boss_Blade_SkillFx.PreLoad();
            Level_4_5_Boss_Wizard_SkillFx.PreLoad();
            Level_4_5_Boss_Dead_2_Fx.PreLoad();
        }
    }
}
