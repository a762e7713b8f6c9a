/*
 * Audio component based on BaseLevelAudio that holds nine effect clips. The first four come from
 * the shared EggAudioFxSo asset and the last five from BossAudioFxSo. Awake publishes the
 * component through a static reference before base setup. SetAudioFx copies each clip reference
 * after the base class assigns its own. PreLoad preloads the base clips and then these nine in
 * assignment order, so it depends on SetAudioFx having run.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_5_2 : BaseLevelAudio
    {
        public static Level_Audio_Level_5_2 Instance;
        /// <summary>
        /// The first four properties are EggAudioFxSo entries, and the five Blackhair properties
        /// are BossAudioFxSo entries.
        /// </summary>
        public FxAudioSourceClip Level_5_2_Xiaomei_ClickFx { get; set; }
        public FxAudioSourceClip Level_5_2_Fishing_Small_Fx { get; set; }
        public FxAudioSourceClip Level_5_2_Fishing_Big_Fx { get; set; }
        public FxAudioSourceClip Level_5_2_Fishing_Fall_Fx { get; set; }
        public FxAudioSourceClip Level_5_2_Blackhair_EnterFx { get; set; }
        public FxAudioSourceClip Level_5_2_Blackhair_Atk_1Fx { get; set; }
        public FxAudioSourceClip Level_5_2_Blackhair_Atk_2Fx { get; set; }
        public FxAudioSourceClip Level_5_2_Blackhair_Buff_Fx { get; set; }
        public FxAudioSourceClip Level_5_2_Blackhair_Skill_Fx { get; set; }
        protected override void Awake()
        {
            // Assigned before base.Awake so the static reference is usable while base setup runs.
            // Each later Awake of this type overwrites it, and it is null until one has run.
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            // Base assignments happen first. The properties hold the asset's clip objects, so
            // every component reading the same entries shares them.
            Level_5_2_Xiaomei_ClickFx = SingletonSo<EggAudioFxSo>.Instance.Level_5_2_Xiaomei_ClickFx;
            Level_5_2_Fishing_Small_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_5_2_Fishing_Small_Fx;
            Level_5_2_Fishing_Big_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_5_2_Fishing_Big_Fx;
            Level_5_2_Fishing_Fall_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_5_2_Fishing_Fall_Fx;
            // From here the source switches to BossAudioFxSo.
            Level_5_2_Blackhair_EnterFx = SingletonSo<BossAudioFxSo>.Instance.Level_5_2_Blackhair_EnterFx;
            Level_5_2_Blackhair_Atk_1Fx = SingletonSo<BossAudioFxSo>.Instance.Level_5_2_Blackhair_Atk_1Fx;
            Level_5_2_Blackhair_Atk_2Fx = SingletonSo<BossAudioFxSo>.Instance.Level_5_2_Blackhair_Atk_2Fx;
            Level_5_2_Blackhair_Buff_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_5_2_Blackhair_Buff_Fx;
            Level_5_2_Blackhair_Skill_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_5_2_Blackhair_Skill_Fx;
        }

        protected override void PreLoad()
        {
            // The base clips are preloaded first. If a property were added to SetAudioFx but not
            // here, it would never be preloaded by this component.
            base.PreLoad();
            Level_5_2_Xiaomei_ClickFx.PreLoad();
            Level_5_2_Fishing_Small_Fx.PreLoad();
            Level_5_2_Fishing_Big_Fx.PreLoad();
            Level_5_2_Fishing_Fall_Fx.PreLoad();
            Level_5_2_Blackhair_EnterFx.PreLoad();
            Level_5_2_Blackhair_Atk_1Fx.PreLoad();
            Level_5_2_Blackhair_Atk_2Fx.PreLoad();
            Level_5_2_Blackhair_Buff_Fx.PreLoad();
            Level_5_2_Blackhair_Skill_Fx.PreLoad();
        }
    }
}
