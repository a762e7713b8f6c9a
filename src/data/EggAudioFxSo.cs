/*
 * Collects sound clips for small level interactions into one ScriptableObject asset, derived from
 * SingletonSo with itself as the type argument. Fields run in map and level order, and each run is
 * opened by a GroupUntilNext label of the form "Map_N/Level_N_M". The #region blocks only fold the
 * source by map in the editor. The class has no logic of its own: all it offers is the serialized
 * field values, so renaming a field drops whatever clip the asset had stored under the old name.
 */
using UnityEngine;
using other;
using UnityEngine.Playables;
using DG.Tweening;
using UnityEngine.Events;
using so;
namespace data
{
    public class EggAudioFxSo : SingletonSo<EggAudioFxSo>
    {
        #region Map_1
        /// <summary>
        /// Level_0_1 carries the Map_1 prefix, so the Map_1 region holds level 0 as well as the
        /// level 1 runs.
        /// </summary>
        [GroupUntilNext("Map_1/Level_0_1")]
        public FxAudioSourceClip Level_0_1_BaldursPortal_1_Fx;
        public FxAudioSourceClip Level_0_1_BaldursPortal_2_Fx;
        [GroupUntilNext("Map_1/Level_1_1")]
        public FxAudioSourceClip Level_1_1_YaHaHaFx;
        [GroupUntilNext("Map_1/Level_1_2")]
        public FxAudioSourceClip Level_1_2_SheepYellFx;
        public FxAudioSourceClip Level_1_2_SheepNormalExpFx;
        public FxAudioSourceClip Level_1_2_DevilSheepBianShengFx;
        public FxAudioSourceClip Level_1_2_MermaidFx;
        public FxAudioSourceClip Level_1_2_LaserFrogAtkFx;
        public FxAudioSourceClip Level_1_2_LaserFrogDageFx;
        [GroupUntilNext("Map_1/Level_1_3")]
        public FxAudioSourceClip Level_1_3_GuardianFx;
        public FxAudioSourceClip Level_1_3_FrogEatFx;
        [GroupUntilNext("Map_1/Level_1_4")]
        public FxAudioSourceClip Level_1_4_PickStoneFx;
        public FxAudioSourceClip Level_1_4_ThrowStoneFx;
        public FxAudioSourceClip Level_1_4_FaZhenGlowFx;
        public FxAudioSourceClip Level_1_4_ChickenDigStoneFx;
        public FxAudioSourceClip Level_1_4_StoneExplosionFx;

        /// <summary>
        /// The blank line only separates the Fairy slots visually. They stay in the Map_1/Level_1_4
        /// run along with the stone slots above.
        /// </summary>
        public FxAudioSourceClip Level_1_4_FairyBianShengFx;
        public FxAudioSourceClip Level_1_4_FairyAtkFx;
        public FxAudioSourceClip Level_1_4_FairySwordDropFx;

        [GroupUntilNext("Map_1/Level_1_5")]
        public FxAudioSourceClip Level_1_5_ERingFx;

        /// <summary>
        /// The Map_2 runs sit inside the Map_1 #region. Regions affect only editor folding, so this
        /// placement changes neither serialization nor the GroupUntilNext labels.
        /// </summary>
        [GroupUntilNext("Map_2/Level_2_1")]
        public FxAudioSourceClip Level_2_1_BellRingFx;
        public FxAudioSourceClip Level_2_1_SealFx;
        public FxAudioSourceClip Level_2_1_BalloonFx;
        [GroupUntilNext("Map_2/Level_2_2")]
        public FxAudioSourceClip Level_2_2_kirbyFx;
        public FxAudioSourceClip Level_2_2_TimeMachine_ReadyFx;
        public FxAudioSourceClip Level_2_2_TimeMachine_ClickFx;
        public FxAudioSourceClip Level_2_2_SaerBoatFx;
        public FxAudioSourceClip Level_2_2_StoneGate_JumpFx;
        public FxAudioSourceClip Level_2_2_StoneGate_TransformFx;
        [GroupUntilNext("Map_2/Level_2_3")]
        public FxAudioSourceClip Level_2_3_BradMachine_First_TriggerFx;
        public FxAudioSourceClip Level_2_3_BradMachine_TriggerFx;
        public FxAudioSourceClip Level_2_3_BradMachine_ShowFx;
        public FxAudioSourceClip Level_2_3_BradMachine_BreadJumpFx;
        public FxAudioSourceClip Level_2_3_BradMachine_BreadPopFx;
        public FxAudioSourceClip Level_2_3_BradMachine_ShockFx;
        [GroupUntilNext("Map_2/Level_2_4")]
        public FxAudioSourceClip Level_2_4_PullSwitchFx;
        public FxAudioSourceClip Level_2_4_Train_RingFx;
        public FxAudioSourceClip Level_2_4_Train_HikarianNozomi_ComeFx;
        public FxAudioSourceClip Level_2_4_Train_BlackExpress_ComeFx;
        public FxAudioSourceClip Level_2_4_PoisonFactory_SuccessFx;
        public FxAudioSourceClip Level_2_4_PoisonFactory_FailFx;
        public FxAudioSourceClip Level_2_4_Chair_Sit_Fx;
        public FxAudioSourceClip Level_2_4_Chair_SitBackFx;
        [GroupUntilNext("Map_2/Level_2_5")]
        public FxAudioSourceClip Level_2_5_Mask_ClickFx;
        #endregion

        #region Map_3
        [GroupUntilNext("Map_3/Level_3_1")]
        public LoopAudioClipFx Level_3_1_ShellSing_LoopFx;
        [GroupUntilNext("Map_3/Level_3_2")]
        public FxAudioSourceClip Level_3_2_BigWaterFlowerFx;
        [GroupUntilNext("Map_3/Level_3_3")]
        public FxAudioSourceClip Level_3_3_GozilaFx;
        [GroupUntilNext("Map_3/Level_3_4")]
        public FxAudioSourceClip Level_3_4_TomatoFx;
        [GroupUntilNext("Map_3/Level_3_5")]
        public FxAudioSourceClip Level_3_5_MS_EggFx;
        #endregion

        #region Map_4
        [GroupUntilNext("Map_4/Level_4_1")]
        public FxAudioSourceClip Level_4_1_Mush_HitFx;
        public FxAudioSourceClip Level_4_1_Mush_DeadFx;
        public FxAudioSourceClip Level_4_1_Knock_NormalFx;
        public FxAudioSourceClip Level_4_1_Knock_FinalFx;
        public FxAudioSourceClip Level_4_1_Monkey_UpgradeFx;

        [GroupUntilNext("Map_4/Level_4_2")]
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Success_1_Fx;
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Success_2_Fx;
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Success_3_Fx;
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Fail_1_Fx;
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Fail_2_Fx;
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Dead_Fx;
        public FxAudioSourceClip Level_4_2_Unsheathe_Sward_Success_Fx;
        public FxAudioSourceClip Level_4_2_Sward_SlashFx;
        public FxAudioSourceClip Level_4_2_Mush_SpawnFx;
        public FxAudioSourceClip Level_4_2_Mush_ClickFx;
        [GroupUntilNext("Map_4/Level_4_3")]
        public FxAudioSourceClip Level_4_3_Door_Fx;
        public FxAudioSourceClip Level_4_3_Wiznan_1_Fx;
        public FxAudioSourceClip Level_4_3_Wiznan_2_Fx;
        [GroupUntilNext("Map_4/Level_4_4")]
        public FxAudioSourceClip Level_4_4_PVZ_Flower_1_Fx;
        public FxAudioSourceClip Level_4_4_PVZ_Flower_2_Fx;
        public FxAudioSourceClip Level_4_4_PVZ_Success_Fx;
        public FxAudioSourceClip Level_4_4_PVZ_ZombieFx;
        #endregion
        #region Map_5
        /// <summary>
        /// These Map_5 labels match labels in BossAudioFxSo. Each class is its own asset, though,
        /// so the same label groups different fields there.
        /// </summary>
        [GroupUntilNext("Map_5/Level_5_1")]
        public FxAudioSourceClip Level_5_1_WaterTank_ClickFx;
        public FxAudioSourceClip Level_5_1_WaterTank_BrokenFx;
        [GroupUntilNext("Map_5/Level_5_2")]
        public FxAudioSourceClip Level_5_2_Xiaomei_ClickFx;
        public FxAudioSourceClip Level_5_2_Fishing_Small_Fx;
        public FxAudioSourceClip Level_5_2_Fishing_Big_Fx;
        public FxAudioSourceClip Level_5_2_Fishing_Fall_Fx;
        #endregion
    }
}
