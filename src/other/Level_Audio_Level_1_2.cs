/*
 * Level 1_2 audio: on Awake, registers the static Instance, copies eight effect references from
 * the shared EggAudioFxSo singleton into its properties in SetAudioFx, then preloads each in
 * PreLoad. Base.Awake fixes the order, so every property is assigned before it is preloaded. Other
 * scripts reach the clips through Instance.
 */
using data;
using so;
using other;
using UnityEngine;

namespace other
{
    public class Level_Audio_Level_1_2 : BaseLevelAudio

    {
        #region  源
        public static Level_Audio_Level_1_2 Instance;

        #endregion

        #region  fx

        /// <summary>
        /// These two clips are named for level 0_1 but are read from EggAudioFxSo and preloaded by
        /// this level as well.
        /// </summary>
        public FxAudioSourceClip Level_0_1_BaldursPortal_1_Fx { get; set; }
        public FxAudioSourceClip Level_0_1_BaldursPortal_2_Fx { get; set; }

        public FxAudioSourceClip Level_1_2_SheepYellFx { get; set; }
        public FxAudioSourceClip Level_1_2_SheepNormalExpFx { get; set; }

        public FxAudioSourceClip Level_1_2_DevilSheepBianShengFx { get; set; }

        public FxAudioSourceClip Level_1_2_MermaidFx { get; set; }

        public FxAudioSourceClip Level_1_2_LaserFrogAtkFx { get; set; }
        public FxAudioSourceClip Level_1_2_LaserFrogDageFx { get; set; }

        #endregion

        protected override void Awake()
        {
            // Assigned before base.Awake so the static handle is in place before any clip work; a
            // second instance waking later replaces it.
            Instance = this;

            base.Awake();
        }
        
        protected override void SetAudioFx() 
        {
            base.SetAudioFx();

            // Each property is read from the same EggAudioFxSo singleton; to add a clip, it needs
            // a field on that asset, a line here and a matching PreLoad call below.
            Level_0_1_BaldursPortal_1_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_0_1_BaldursPortal_1_Fx;
            Level_0_1_BaldursPortal_2_Fx = SingletonSo<EggAudioFxSo>.Instance.Level_0_1_BaldursPortal_2_Fx;
            
            Level_1_2_SheepYellFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_2_SheepYellFx;
            Level_1_2_SheepNormalExpFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_2_SheepNormalExpFx;
            
            Level_1_2_DevilSheepBianShengFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_2_DevilSheepBianShengFx;

            Level_1_2_MermaidFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_2_MermaidFx;

            Level_1_2_LaserFrogAtkFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_2_LaserFrogAtkFx;
            Level_1_2_LaserFrogDageFx = SingletonSo<EggAudioFxSo>.Instance.Level_1_2_LaserFrogDageFx;
        }

        protected override void PreLoad() 
        {
            base.PreLoad();

            // Every property assigned above is preloaded here in the same grouping, so the set of
            // loaded clips matches the set exposed.
            Level_0_1_BaldursPortal_1_Fx.PreLoad();
            Level_0_1_BaldursPortal_2_Fx.PreLoad();
            
            Level_1_2_SheepYellFx.PreLoad();
            Level_1_2_SheepNormalExpFx.PreLoad();
            
            Level_1_2_DevilSheepBianShengFx.PreLoad();

            Level_1_2_MermaidFx.PreLoad();

            Level_1_2_LaserFrogAtkFx.PreLoad();
            Level_1_2_LaserFrogDageFx.PreLoad();
        }
    }
}
