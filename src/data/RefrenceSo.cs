/*
 * Gathers references to UI panel objects, items, effect data and sprites into one asset derived
 * from SingletonSo. Header attributes sort the fields into inspector sections. The class has no
 * methods, so every reference must be assigned in the asset itself.
 */
using System.Collections.Generic;
using so;
using UnityEngine;

namespace data
{
    [CreateAssetMenu(fileName = "Refrence", menuName = "Data/Refrence", order = 1)]
    public class RefrenceSO : SingletonSo<RefrenceSO>
    {
        // 以防脏数据产生，引用须在so上赋值
        [Header("UiObj")]
        public GameObject GameSettingUiObj;
        public GameObject DetailUiObj;
        public GameObject DevelopUiObj;
        public GameObject DamagerUiObj;
        public GameObject popUiObj;
        public GameObject contentObj;
        public GameObject TowerSelectObj;
        public GameObject DamageCountPanelObj;
        public GameObject SkillCheckerObj;
        public GameObject PopPinTextObj;
        public GameObject PopPinTextMeshProObj;
        public GameObject FlagBubblePinTextObj;
        public GameObject WorldBubblePinTextObj;
        public GameObject PackagePanelObj;
        public GameObject CharacterPanelObj;
        public GameObject DialoguePanelObj;

        [Header("CommonUi")]
        public GameObject CommonUi_LayerPanelObj;  // 此页面用于存放最上层的ui不会被层级销毁，存放的ui没有什么逻辑，仅单个
        public GameObject CommonUi_MaskUiObj; // 特效遮罩
        public GameObject CommonUi_ColorFilter_PanelObj;// 特效遮罩
        [Header("GameStartUi")]
        public GameObject StartUi_LoopPanelObj;
        public GameObject StartUi_MainPanelObj;
        public GameObject StartUi_HelpPanelObj;
        public GameObject StartUi_OptionPanelObj;
        public GameObject StartUi_SavePanelObj;
        public GameObject StartUi_AnimPanelObj;
        public GameObject StartUi_SorryPanelObj;
        public GameObject StartUi_LogoPanelObj;
        public GameObject StartUi_WishlistPanelObj;

        /// <summary>
        /// No Header precedes this field, so in the inspector it appears under the GameStartUi
        /// section.
        /// </summary>
        public GameObject EndingUi_Anim_PanelObj;


        [Header("HomeUi")]
        public GameObject HomeUi_TowerPanelObj;
        public GameObject HomeUi_HeroPanelObj;
        public GameObject HomeUi_LevelPanelObj;
        public GameObject HomeUi_WorldMapPanelObj;
        public GameObject HomeUi_TalentPanelObj;
        public GameObject HomeUi_PausePanelObj;
        public GameObject HomeUi_SettingPanelObj;
        public GameObject HomeUi_RewardPanelObj;
        public GameObject HomeUi_EditorPanelObj;

        [Header("GameUi")]
        public GameObject GameUi_SettlementPanelObj;
        public GameObject GameUi_UpgradePanelObj;
        public GameObject GameUi_LevelSettingPanelObj;
        public GameObject GameUi_GameDataPanelObj;
        public GameObject GameUi_ChooseTowerPanelObj;
        public GameObject GameUi_SellTowerPanelObj;
        /// <summary>
        /// HeroSkillUiObj and DebugWindowsObj lack the GameUi_ prefix but still fall under the
        /// GameUi heading. LevelMapUi_WorldMapPanelObj below does too.
        /// </summary>
        public GameObject HeroSkillUiObj;
        public GameObject GameUi_NewEnemyThingPanelObj;
        public GameObject GameUi_NewLevelThingPanelObj;
        public GameObject LevelMapUi_WorldMapPanelObj;
        public GameObject GameUi_NewThingPanel;
        public GameObject GameUi_IllustratedPanelObj;
        public GameObject GameUi_Map3_SkillPanelObj;
        public GameObject GameUi_Map4_SkillPanelObj;
        public GameObject GameUi_Map5_SkillPanelObj;
        public GameObject GameUi_Map4_BossHpBarPanelObj;
        public GameObject GameUi_Map5_BossHpBarPanelObj;
        public GameObject GameUi_Curtain_PanelObj;
        public GameObject DebugWindowsObj;

        /// <summary>
        /// Points to the LayerTileSelectData asset type declared in this program, which is itself a
        /// SingletonSo subclass.
        /// </summary>
        public LayerTileSelectData layerTileSelectData;

        [Header("Item")]
        public GameObject keyOriObj;
        public GameObject CoreObj;
        public List<Seed> SeedList;
        public List<Fruit> FruitList;
        public GameObject PickableSize;
        public GameObject DamagerRange;
        //fx
        public List<FxData> bossExplodesFx;
        public List<FxData> bossBloodsFx;

        [Header("Size")]
        public Sprite[] shadow = new Sprite[4];
        public FxData[] deadFx = new FxData[4];
        public FxData[] randomDeadFx = new FxData[4];
    }
}
