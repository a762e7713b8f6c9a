/*
 * Holds boss-fight sound clips as one ScriptableObject asset that derives from SingletonSo with
 * itself as the type argument. The fields are serialized clip slots, arranged by boss level under
 * GroupUntilNext labels. Most slots are FxAudioSourceClip, and a few are LoopAudioClipFx. There
 * are no methods, so every value comes from the asset. Renaming a field changes its serialized
 * name, and the asset then loses the clip assigned to it.
 */
using UnityEngine;
using DG.Tweening;
using other;
using TMPro;
using so;
namespace data
{
    public class BossAudioFxSo : SingletonSo<BossAudioFxSo>
    {
        /// <summary>
        /// Fields from here to the next GroupUntilNext make up the Level_1_5_Boss run. The labels
        /// that follow split the rest of the class the same way.
        /// </summary>
        [GroupUntilNext("Level_1_5_Boss")]
        public FxAudioSourceClip Level_1_5_Boss_Appear_Fx;
        public FxAudioSourceClip Level_1_5_Boss_Yell_1_Fx;
        public FxAudioSourceClip Level_1_5_Boss_Yell_2_Fx;
        public FxAudioSourceClip Level_1_5_Boss_Horn_Fx; // 角
        public FxAudioSourceClip Level_1_5_Boss_BossFlagIconFx; // 标志显示
        public FxAudioSourceClip Level_1_5_Boss_Tentacle_AppearFx; // 触手出现
        public FxAudioSourceClip Level_1_5_Boss_TentacleWarning_Fx; // 触手警告标志
        public FxAudioSourceClip Level_1_5_Boss_TentacleBreakFx; // 触手破土
        public FxAudioSourceClip Level_1_5_Boss_TentacleSpawnFx; // 蛋破土
        public FxAudioSourceClip Level_1_5_Boss_EggFx; // 蛋死亡
        public FxAudioSourceClip Level_1_5_Boss_Dead_Fx;
        [GroupUntilNext("Level_2_5_Boss")]
        public FxAudioSourceClip Level_2_5_DanceArea_ReadyFx;
        public FxAudioSourceClip Level_2_5_DanceArea_QteSuccessFx;
        public FxAudioSourceClip Level_2_5_DanceArea_QteFailFx;
        public FxAudioSourceClip Level_2_5_DanceArea_CompleteFx;
        public LoopAudioClipFx Level_2_5_DanceArea_Point_LoopFx;
        public FxAudioSourceClip Level_2_5_StoneBoss_SummonFx;
        public LoopAudioClipFx Level_2_5_Boss_Final_1_AttackFx;
        public FxAudioSourceClip Level_2_5_Boss_Final_5_Attack;

        [GroupUntilNext("Level_3_5_Boss")]
        public FxAudioSourceClip Level_3_5_Boss_ShowFx;
        public FxAudioSourceClip Level_3_5_Boss_ShotFx;
        public FxAudioSourceClip Level_3_5_BossEndFx;
        public FxAudioSourceClip Level_3_5_Boss_Reborn_1Fx;
        public FxAudioSourceClip Level_3_5_Boss_Reborn_2Fx;
        public FxAudioSourceClip Level_3_5_Boss_DuduFx;

        [GroupUntilNext("Level_3_5_Boss_Challenge")]
        public FxAudioSourceClip Level_3_5_Challenge_BossShow;

        [GroupUntilNext("Level_4_4_Boss")]
        public FxAudioSourceClip Level_4_4_ShakeFall_Fx;
        public FxAudioSourceClip Level_4_4_Slap_Fx;
        public FxAudioSourceClip Level_4_4_Soldier_Titan_Hit_Fx;
        public FxAudioSourceClip Level_4_4_Soldier_Titan_Hit_GroundFx;
        public FxAudioSourceClip Level_4_4_Soldier_Titan_Ko_Fx;
        public FxAudioSourceClip Level_4_4_Soldier_Titan_Finish_Fx;

        [GroupUntilNext("Level_4_5_Boss")]
        public FxAudioSourceClip Level_4_5_Boss_Stage_1_ClipFx;
        public FxAudioSourceClip Level_4_5_Boss_Stage_2_ClipFx;
        public FxAudioSourceClip Level_4_5_Boss_Land_ClipFx;
        public FxAudioSourceClip Level_4_5_Boss_DeadFx;
        public FxAudioSourceClip Level_4_5_Boss_Blade_SkillFx;
        public FxAudioSourceClip Level_4_5_Boss_Wizard_SkillFx;
        public FxAudioSourceClip Level_4_5_Boss_Dead_2_Fx;

        [GroupUntilNext("Map_5/Level_5_1")]
        public FxAudioSourceClip Level_5_1_Bayna_EnterFx;
        public FxAudioSourceClip Level_5_1_Bayna_ShadowFx;
        public LoopAudioClipFx Level_5_1_Bayna_TransformFx;
        [GroupUntilNext("Map_5/Level_5_2")]
        public FxAudioSourceClip Level_5_2_Blackhair_EnterFx;
        public FxAudioSourceClip Level_5_2_Blackhair_Atk_1Fx;
        public FxAudioSourceClip Level_5_2_Blackhair_Atk_2Fx;
        public FxAudioSourceClip Level_5_2_Blackhair_Buff_Fx;
        public FxAudioSourceClip Level_5_2_Blackhair_Skill_Fx;
        [GroupUntilNext("Map_5/Level_5_3")]
        public FxAudioSourceClip Level_5_3_BossShow_Stage_1Fx;
        public FxAudioSourceClip Level_5_3_BossShow_Stage_2Fx;
        public FxAudioSourceClip Level_5_3_BossShow_Stage_3Fx;
        public FxAudioSourceClip Level_5_3_BossShow_End_GoldenEgg_Fx;
        public FxAudioSourceClip Level_5_3_BossShow_End_Island_Fx;

        public FxAudioSourceClip Level_5_3_BossForm_1_AtkFx;
        public FxAudioSourceClip Level_5_3_BossForm_1_BladeFx;
        /// <summary>
        /// By name, form 1 skills 1 and 3 and form 2 skill 1 each pair a LoopAudioClipFx loop slot
        /// with a one-shot Trigger slot. Skill 3 also adds a Hit slot.
        /// </summary>
        public LoopAudioClipFx Level_5_3_BossForm_1_Skill_1_Loop_Fx;
        public FxAudioSourceClip Level_5_3_BossForm_1_Skill_1_Trigger_Fx;

        public LoopAudioClipFx Level_5_3_BossForm_1_Skill_3_Loop_Fx;
        public FxAudioSourceClip Level_5_3_BossForm_1_Skill_3_Trigger_Fx;
        public FxAudioSourceClip Level_5_3_BossForm_1_Skill_3_Hit_Fx;

        public FxAudioSourceClip Level_5_3_BossForm_2_LaserFx;
        public FxAudioSourceClip Level_5_3_BossForm_2_DestroyTowerFx;
        public FxAudioSourceClip Level_5_3_BossForm_2_PortalSuccessFx;
        public FxAudioSourceClip Level_5_3_BossForm_2_Single_TentacleFx;
        public FxAudioSourceClip Level_5_3_BossForm_2_Two_TentacleFx;

        public LoopAudioClipFx Level_5_3_BossForm_2_Skill_1_Loop_Fx;
        public FxAudioSourceClip Level_5_3_BossForm_2_Skill_1_Trigger_Fx;
        public FxAudioSourceClip Level_5_3_Boss_Dead_Fx;
    }
}
