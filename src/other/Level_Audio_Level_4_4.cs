/*
 * Audio component based on BaseLevelAudio that gathers ten effect clips from two shared assets.
 * Six come from BossAudioFxSo and four from EggAudioFxSo. Awake publishes the component through a
 * static reference before base setup. SetAudioFx copies all ten references after the base
 * assignments, and PreLoad preloads them in the same order after the base clips. The two methods
 * must stay in step: a property added to one but not the other is either never preloaded or
 * preloaded before it holds an asset entry.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_4_4 : BaseLevelAudio
    {
        public static Level_Audio_Level_4_4 Instance;
        /// <summary>
        /// The first six properties are read from BossAudioFxSo, and the four PVZ properties after
        /// them from EggAudioFxSo.
        /// </summary>
        public FxAudioSourceClip Level_4_4_ShakeFall_Fx { get; set; }
        public FxAudioSourceClip Level_4_4_Slap_Fx { get; set; }
        public FxAudioSourceClip Level_4_4_Soldier_Titan_Hit_Fx { get; set; }
        public FxAudioSourceClip Level_4_4_Soldier_Titan_Hit_GroundFx { get; set; }
        public FxAudioSourceClip Level_4_4_Soldier_Titan_Ko_Fx { get; set; }
        public FxAudioSourceClip Level_4_4_Soldier_Titan_Finish_Fx { get; set; }
        public FxAudioSourceClip Level_4_4_PVZ_Flower_1_Fx { get; set; }
        public FxAudioSourceClip Level_4_4_PVZ_Flower_2_Fx { get; set; }
        public FxAudioSourceClip Level_4_4_PVZ_Success_Fx { get; set; }
        public FxAudioSourceClip Level_4_4_PVZ_ZombieFx { get; set; }

        protected override void Awake()
        {
            // Overwritten by every Awake, so it refers to the last awakened component of this
            // type.
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            // Base assignments come first. Then the boss-asset entries are read from
            // BossAudioFxSo.Instance.
            Level_4_4_ShakeFall_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_4_4_ShakeFall_Fx;
            Level_4_4_Slap_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_4_4_Slap_Fx;
            Level_4_4_Soldier_Titan_Hit_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_4_4_Soldier_Titan_Hit_Fx;
            Level_4_4_Soldier_Titan_Hit_GroundFx = SingletonSo<BossAudioFxSo>.Instance.Level_4_4_Soldier_Titan_Hit_GroundFx;
            Level_4_4_Soldier_Titan_Ko_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_4_4_Soldier_Titan_Ko_Fx;
            Level_4_4_Soldier_Titan_Finish_Fx = SingletonSo<BossAudioFxSo>.Instance.Level_4_4_Soldier_Titan_Finish_Fx;
            // From here on the source switches to EggAudioFxSo.
            Level_4_4_PVZ_Flower_1_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_4_PVZ_Flower_1_Fx;
            Level_4_4_PVZ_Flower_2_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_4_PVZ_Flower_2_Fx;
            Level_4_4_PVZ_Success_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_4_PVZ_Success_Fx;
            Level_4_4_PVZ_ZombieFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_4_PVZ_ZombieFx;
        }

        protected override void PreLoad()
        {
            base.PreLoad();
            // Base preload runs first. Each property below relies on SetAudioFx having already
            // filled it.
            Level_4_4_ShakeFall_Fx.PreLoad();
            Level_4_4_Slap_Fx.PreLoad();
            Level_4_4_Soldier_Titan_Hit_Fx.PreLoad();
            Level_4_4_Soldier_Titan_Hit_GroundFx.PreLoad();
            Level_4_4_Soldier_Titan_Ko_Fx.PreLoad();
            Level_4_4_Soldier_Titan_Finish_Fx.PreLoad();
            Level_4_4_PVZ_Flower_1_Fx.PreLoad();
            Level_4_4_PVZ_Flower_2_Fx.PreLoad();
            Level_4_4_PVZ_Success_Fx.PreLoad();
            Level_4_4_PVZ_ZombieFx.PreLoad();
        }
    }
}
