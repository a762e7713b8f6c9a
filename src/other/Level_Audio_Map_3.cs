/*
 * Per-level sound tables. Each class first lets the base class set its clips, then copies its own
 * clips from a shared audio asset into properties in SetAudioFx. PreLoad then warms up each of
 * those clips after the base preload. Awake publishes the instance through a static field so other
 * code can reach the clips. The Level_5_3 class reads boss clips from BossAudioFxSo, and the Map_3
 * class reads map, UI and skill clips from AudioFxSo.
 */
using data;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Boss clips grouped as BossShow intro, first form, second form and death, each filled from
    /// the same-named field of BossAudioFxSo.
    /// </summary>
    public class Level_Audio_Level_5_3 : BaseLevelAudio
    {
        /// <summary>
        /// Static access point. Each Awake overwrites it, so it refers to the most recently
        /// awakened instance.
        /// </summary>
        public static Level_Audio_Level_5_3 Instance;

        public FxAudioSourceClip Level_5_3_BossShow_Stage_1Fx { get; set; }
        public FxAudioSourceClip Level_5_3_BossShow_Stage_2Fx { get; set; }
        public FxAudioSourceClip Level_5_3_BossShow_Stage_3Fx { get; set; }
        public FxAudioSourceClip Level_5_3_BossShow_End_GoldenEgg_Fx { get; set; }
        public FxAudioSourceClip Level_5_3_BossShow_End_Island_Fx { get; set; }

        public FxAudioSourceClip Level_5_3_BossForm_1_AtkFx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_1_BladeFx { get; set; }
        /// <summary>
        /// Loop clips use LoopAudioClipFx instead of FxAudioSourceClip, and each is paired with a
        /// Trigger clip for the same skill.
        /// </summary>
        public LoopAudioClipFx Level_5_3_BossForm_1_Skill_1_Loop_Fx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_1_Skill_1_Trigger_Fx { get; set; }
        public LoopAudioClipFx Level_5_3_BossForm_1_Skill_3_Loop_Fx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_1_Skill_3_Trigger_Fx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_1_Skill_3_Hit_Fx { get; set; }

        public FxAudioSourceClip Level_5_3_BossForm_2_LaserFx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_2_DestroyTowerFx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_2_PortalSuccessFx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_2_Single_TentacleFx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_2_Two_TentacleFx { get; set; }
        public LoopAudioClipFx Level_5_3_BossForm_2_Skill_1_Loop_Fx { get; set; }
        public FxAudioSourceClip Level_5_3_BossForm_2_Skill_1_Trigger_Fx { get; set; }

        public FxAudioSourceClip Level_5_3_Boss_Dead_Fx { get; set; }

        protected override void Awake()
        {
            // Assigned before base.Awake so that anything base.Awake reaches already finds this
            // instance.
            Instance = this;
            base.Awake();
        }

        /// <summary>
        /// Fills every property from the matching BossAudioFxSo field. PreLoad calls PreLoad on
        /// each property with no null check, so this must have run first.
        /// </summary>
        protected override void SetAudioFx()
        {
            base.SetAudioFx();

            // Each line reads the asset singleton afresh. Asset field and property share a name,
            // so a rename must be made on both sides.
            Level_5_3_BossShow_Stage_1Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossShow_Stage_1Fx;
            Level_5_3_BossShow_Stage_2Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossShow_Stage_2Fx;
            Level_5_3_BossShow_Stage_3Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossShow_Stage_3Fx;
            Level_5_3_BossShow_End_GoldenEgg_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossShow_End_GoldenEgg_Fx;
            Level_5_3_BossShow_End_Island_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossShow_End_Island_Fx;

            Level_5_3_BossForm_1_AtkFx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_1_AtkFx;
            Level_5_3_BossForm_1_BladeFx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_1_BladeFx;
            Level_5_3_BossForm_1_Skill_1_Loop_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_1_Skill_1_Loop_Fx;
            Level_5_3_BossForm_1_Skill_1_Trigger_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_1_Skill_1_Trigger_Fx;
            Level_5_3_BossForm_1_Skill_3_Loop_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_1_Skill_3_Loop_Fx;
            Level_5_3_BossForm_1_Skill_3_Trigger_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_1_Skill_3_Trigger_Fx;
            Level_5_3_BossForm_1_Skill_3_Hit_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_1_Skill_3_Hit_Fx;


            Level_5_3_BossForm_2_LaserFx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_2_LaserFx;
            Level_5_3_BossForm_2_DestroyTowerFx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_2_DestroyTowerFx;
            Level_5_3_BossForm_2_PortalSuccessFx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_2_PortalSuccessFx;
            Level_5_3_BossForm_2_Single_TentacleFx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_2_Single_TentacleFx;
            Level_5_3_BossForm_2_Two_TentacleFx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_2_Two_TentacleFx;
            Level_5_3_BossForm_2_Skill_1_Loop_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_2_Skill_1_Loop_Fx;
            Level_5_3_BossForm_2_Skill_1_Trigger_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_BossForm_2_Skill_1_Trigger_Fx;

            Level_5_3_Boss_Dead_Fx = so.SingletonSo<BossAudioFxSo>.Instance.Level_5_3_Boss_Dead_Fx;
        }

        /// <summary>
        /// Warms up every clip assigned in SetAudioFx after the base class preloads its own. This
        /// list must be kept in step with SetAudioFx when a clip is added or removed.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            // Called in the same group order as SetAudioFx: intro, form 1, form 2, death.
            Level_5_3_BossShow_Stage_1Fx.PreLoad();
            Level_5_3_BossShow_Stage_2Fx.PreLoad();
            Level_5_3_BossShow_Stage_3Fx.PreLoad();
            Level_5_3_BossShow_End_GoldenEgg_Fx.PreLoad();
            Level_5_3_BossShow_End_Island_Fx.PreLoad();

            Level_5_3_BossForm_1_AtkFx.PreLoad();
            Level_5_3_BossForm_1_BladeFx.PreLoad();
            Level_5_3_BossForm_1_Skill_1_Loop_Fx.PreLoad();
            Level_5_3_BossForm_1_Skill_1_Trigger_Fx.PreLoad();
            Level_5_3_BossForm_1_Skill_3_Loop_Fx.PreLoad();
            Level_5_3_BossForm_1_Skill_3_Trigger_Fx.PreLoad();
            Level_5_3_BossForm_1_Skill_3_Hit_Fx.PreLoad();

            Level_5_3_BossForm_2_LaserFx.PreLoad();
            Level_5_3_BossForm_2_DestroyTowerFx.PreLoad();
            Level_5_3_BossForm_2_PortalSuccessFx.PreLoad();
            Level_5_3_BossForm_2_Single_TentacleFx.PreLoad();
            Level_5_3_BossForm_2_Two_TentacleFx.PreLoad();
            Level_5_3_BossForm_2_Skill_1_Loop_Fx.PreLoad();
            Level_5_3_BossForm_2_Skill_1_Trigger_Fx.PreLoad();

            Level_5_3_Boss_Dead_Fx.PreLoad();
        }
    }

    /// <summary>
    /// Map 3 water, dig, UI open and hide, and skill sounds, filled from AudioFxSo in the same
    /// SetAudioFx-then-PreLoad pattern as the boss class.
    /// </summary>
    public class Level_Audio_Map_3 : BaseLevelAudio
    {
        /// <summary>
        /// A separate static field from the boss class. Each Awake overwrites it with the newest
        /// instance.
        /// </summary>
        public static Level_Audio_Map_3 Map3_Instance;

        public FxAudioSourceClip Map_3_WaterFlowerFx { get; set; }
        public FxAudioSourceClip Map_3_DigFx { get; set; }
        public FxAudioSourceClip Map_3_Ui_OpenFx { get; set; }
        public FxAudioSourceClip Map_3_Ui_HideFx { get; set; }
        public FxAudioSourceClip skill_IceMissile_Audio { get; set; }
        public FxAudioSourceClip skill_CoinBox_Audio { get; set; }
        public FxAudioSourceClip skill_Bomb_Audio { get; set; }
        public FxAudioSourceClip skill_Team_Audio { get; set; }
        public FxAudioSourceClip skill_Sniper_Audio { get; set; }

        protected override void Awake()
        {
            // Set before base.Awake runs, so code reached from base.Awake already sees this
            // instance.
            Map3_Instance = this;
            base.Awake();

        }

        /// <summary>
        /// Copies nine clips from the AudioFxSo singleton after the base assignment.
        /// </summary>
        protected override void SetAudioFx()
        {
            base.SetAudioFx();

            // Property names match the AudioFxSo field names one to one.
            Map_3_WaterFlowerFx = so.SingletonSo<AudioFxSo>.Instance.Map_3_WaterFlowerFx;
            Map_3_DigFx = so.SingletonSo<AudioFxSo>.Instance.Map_3_DigFx;
            Map_3_Ui_OpenFx = so.SingletonSo<AudioFxSo>.Instance.Map_3_Ui_OpenFx;
            Map_3_Ui_HideFx = so.SingletonSo<AudioFxSo>.Instance.Map_3_Ui_HideFx;
            skill_IceMissile_Audio = so.SingletonSo<AudioFxSo>.Instance.skill_IceMissile_Audio;
            skill_CoinBox_Audio = so.SingletonSo<AudioFxSo>.Instance.skill_CoinBox_Audio;
            skill_Bomb_Audio = so.SingletonSo<AudioFxSo>.Instance.skill_Bomb_Audio;
            skill_Team_Audio = so.SingletonSo<AudioFxSo>.Instance.skill_Team_Audio;
            skill_Sniper_Audio = so.SingletonSo<AudioFxSo>.Instance.skill_Sniper_Audio;
        }

        /// <summary>
        /// Preloads the same nine clips. Each must be non-null, so SetAudioFx has to run before
        /// this.
        /// </summary>
        protected override void PreLoad()
        {
            base.PreLoad();
            Map_3_WaterFlowerFx.PreLoad();
            Map_3_DigFx.PreLoad();
            Map_3_Ui_OpenFx.PreLoad();
            Map_3_Ui_HideFx.PreLoad();
            skill_IceMissile_Audio.PreLoad();
            skill_CoinBox_Audio.PreLoad();
            skill_Bomb_Audio.PreLoad();
            skill_Team_Audio.PreLoad();
            skill_Sniper_Audio.PreLoad();
        }
    }
}
