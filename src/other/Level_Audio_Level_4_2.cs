/*
 * Audio component based on BaseLevelAudio with ten effect clips, all read from the shared
 * EggAudioFxSo asset. Awake publishes the component through a static reference before calling base
 * Awake. SetAudioFx first lets the base class assign its own clips, then copies these ten
 * references. PreLoad preloads the base clips and then these ten in the same order. The only state
 * shared with other code is the static Instance and the clip objects owned by the asset.
 */
using UnityEngine;
using data;
using so;

namespace other
{
    public class Level_Audio_Level_4_2 : BaseLevelAudio
    {
        public static Level_Audio_Level_4_2 Instance;
        /// <summary>
        /// The numbered success and fail variants are separate entries in the asset. This class
        /// only holds and preloads them and does not choose among them.
        /// </summary>
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Success_1_Fx { get; set; }
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Success_2_Fx { get; set; }
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Success_3_Fx { get; set; }
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Fail_1_Fx { get; set; }
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Fail_2_Fx { get; set; }
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Dead_Fx { get; set; }
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Success_Fx { get; set; }
        public FxAudioSourceClip Level_4_2_Sward_SlashFx { get; set; }
        public FxAudioSourceClip Level_4_2_Mush_SpawnFx { get; set; }
        public FxAudioSourceClip Level_4_2_Mush_ClickFx { get; set; }

        protected override void Awake()
        {
            // Assigned before base.Awake so the static reference is already valid while the base
            // Awake runs. A later Awake on another component of this type replaces it.
            Instance = this;
            base.Awake();
        }

        protected override void SetAudioFx()
        {
            base.SetAudioFx();
            // Each right-hand side reads EggAudioFxSo.Instance again. All ten lines resolve
            // against whatever asset that singleton returns at this moment.
            Level_4_2_Unsheathe_Sward_Success_1_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Unsheathe_Sward_Success_1_Fx;
            Level_4_2_Unsheathe_Sward_Success_2_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Unsheathe_Sward_Success_2_Fx;
            Level_4_2_Unsheathe_Sward_Success_3_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Unsheathe_Sward_Success_3_Fx;
            Level_4_2_Unsheathe_Sward_Fail_1_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Unsheathe_Sward_Fail_1_Fx;
            Level_4_2_Unsheathe_Sward_Fail_2_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Unsheathe_Sward_Fail_2_Fx;
            Level_4_2_Unsheathe_Sward_Dead_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Unsheathe_Sward_Dead_Fx;
            Level_4_2_Unsheathe_Sward_Success_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Unsheathe_Sward_Success_Fx;
            Level_4_2_Sward_SlashFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Sward_SlashFx;
            Level_4_2_Mush_SpawnFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Mush_SpawnFx;
            Level_4_2_Mush_ClickFx = SingletonSo<EggAudioFxSo>.Instance.Level_4_2_Mush_ClickFx;
        }

        protected override void PreLoad()
        {
            // The base clips are preloaded before these ten. Each property below must hold a value
            // from SetAudioFx before this runs.
            base.PreLoad();
            Level_4_2_Unsheathe_Sward_Success_1_Fx.PreLoad();
            Level_4_2_Unsheathe_Sward_Success_2_Fx.PreLoad();
            Level_4_2_Unsheathe_Sward_Success_3_Fx.PreLoad();
            Level_4_2_Unsheathe_Sward_Fail_1_Fx.PreLoad();
            Level_4_2_Unsheathe_Sward_Fail_2_Fx.PreLoad();
            Level_4_2_Unsheathe_Sward_Dead_Fx.PreLoad();
            Level_4_2_Unsheathe_Sward_Success_Fx.PreLoad();
            Level_4_2_Sward_SlashFx.PreLoad();
            Level_4_2_Mush_SpawnFx.PreLoad();
            // Last of the ten, mirroring the assignment order in SetAudioFx, so adding a clip
            // means adding a line to both methods.
            Level_4_2_Mush_ClickFx.PreLoad();
        }
    }
}
