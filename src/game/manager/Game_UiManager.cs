/*
 * Sets up and drives the UI inside a level. Init subscribes to the LevelCoinAnimUpdate and
 * CoreHpChange events of SceneEventCenter and then loads the panels. OnMonoDestroy hides the flag
 * bubble and pinned text and removes those same two listeners. Panels are created through each
 * type's static Load, and the pause panel is made LayerPanel's default. Nested types build the
 * pause menu, tower choice cells and upgrade options from named children of their transforms.
 */
using UnityEngine;
using Translator;


using DG.Tweening;

using TMPro;
using ui;
using UnityEngine.UI;
using UnityEngine.Rendering;
using game.Other;
using DG.Tweening.Core.Easing;
using other;
using plug;
using so;
using tower;
using UnityEngine.EventSystems;
using GridSystem;
using data;
using DG.Tweening.Core;
using UnityEngine.Events;

namespace game.manager
{
    /// <summary>
    /// Game中专属的，与UI有关的逻辑管理 (UI界面管理，UI反馈动画，UI监听回调)
    /// </summary>
    public class Game_UiManager : UiManager<Game_UiManager>
    {

        /// <summary>
        /// ui 结算界面
        /// </summary>
        private GameUi_SettlementPanel gameUiSettlementPanel;//界面上的

        /// <summary>
        /// ui 游戏暂停界面
        /// </summary>
        private GameUi_LevelSettingPanel gameUiLevelSettingPanel;//界面上的

        private GameUi_GameDataPanel gameUiGameDataPanel;
        private GameUi_ChooseTower_Panel gameUiChooseTowerPanel;
        private Package_Panel packagePanel;

        /// <summary>
        /// Passes straight to the game data panel, so it can only be called after InitPanel has
        /// loaded that panel.
        /// </summary>
        public void ShowWave(int wave, int count) => gameUiGameDataPanel.ShowWave(wave, count);

        protected override void Init()
        {
            base.Init();
            //事件监听

            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("LevelCoinAnimUpdate", LevelCoinUpdate, false);
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("CoreHpChange", CoreHpChange, false);
            
            #region UI监听
            // Listeners are added before the panels load; their handlers use gameUiGameDataPanel,
            // which InitPanel assigns.
            InitPanel();
            
            #endregion
        }

        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
            
            // FlagBubblePanel is loaded only in InitPanel's delayed callback, so this null check
            // covers destruction before that callback has run.
            if (SingletonPanel<FlagBubblePanel>.Instance != null)
            {
                SingletonPanel<FlagBubblePanel>.Instance.Hide();
            }
            
            PinTextMeshPro.HidePanel();
            #region UI监听移除
            // Removal uses the same method groups that Init registered, so each handler is matched
            // and dropped.
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("LevelCoinAnimUpdate",LevelCoinUpdate);
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("CoreHpChange",CoreHpChange);
            
            #endregion
        }

        protected override void InitPanel()
        {
            base.InitPanel();
            
            // Only the settlement, pause, data and package panels are kept in fields; the rest are
            // reached later through their singleton instances.
            gameUiSettlementPanel = GameUi_SettlementPanel.Load();
            gameUiLevelSettingPanel = GameUi_LevelSettingPanel.Load();
            gameUiGameDataPanel = GameUi_GameDataPanel.Load();
            GameUi_HeroSkill_Panel.Load();
            GameUi_NewEnemyThing_Panel.Load();
            GameUi_NewLevelThingPanel.Load();
            Detail_Panel.Load();
            OptionPanel.Load();
            HelpPanel.Load();
            ColorFilter_Panel.Load();
            HomeUi_HeroPanel.Load();
            HomeUi_TowerPanel.Load();

            other.HomeUi_EditorPanel.Load();
            packagePanel = Package_Panel.Load();
            packagePanel.LoadAllPackage();
            GameUi_NewThingPanel.Load();
            GameUi_Curtain_Panel.Load();
            
            
            // The talent and flag bubble panels and the pinned text are set up 0.1 seconds later.
            Mono_Extend.DelayExecute(this,0.1f, () =>
            {
                HomeUi_TalentPanel.Load();
                FlagBubblePanel.Load();

                
                // The pinned text is entered once with placeholder text at the pool position and
                // deactivated. 0.1 seconds later it is hidden and reactivated, so it ends up
                // active but hidden.
                PinTextMeshPro.Instance.NormalEnter("test",LayerPanel.Panel_Font, ObjPool.poolPos);
                PinTextMeshPro.Instance.gameObject.SetActive(false);
                Mono_Extend.DelayExecute(this,0.1f, () =>
                    {
                        PinTextMeshPro.Instance.Hide();
                        PinTextMeshPro.Instance.gameObject.SetActive(true);
                    });
            });

            //初始化到默认的
            LayerPanel.Instance.SetDefaultPanel(gameUiLevelSettingPanel);
            //初始化的时候会触发 COINUPDATE HPUPDATE 事件, 应该会导致金币 血量 开始运行时没有更改,需初始化
            CoreManager.HitCore(0);

        }


        /// <summary>
        /// Handler for LevelCoinAnimUpdate; the int goes to the data panel's coin display
        /// unchanged.
        /// </summary>
        private void LevelCoinUpdate(int num)
        {
            gameUiGameDataPanel.CoinUpdate(num);
        }
        
        /// <summary>
        /// Pairs the new HP with CoreManager's MaxHp so the data panel can show current against
        /// maximum.
        /// </summary>
        private void CoreHpChange(int cur)
        {
            gameUiGameDataPanel.CoreHpUpdate(cur,CoreManager.Instance.MaxHp);
        }

        public void LevelSettingPanelShow()
        {
            gameUiLevelSettingPanel.Show();
        }


        /// <summary>
        /// Pause menu panel. Every button's action is bound once in the constructor from children
        /// of the Panel layout group, and OnShowAction picks the layout each time the panel opens.
        /// </summary>
        public class GameUi_LevelSettingPanel : SingletonPanel<GameUi_LevelSettingPanel>
        {
            //Ui组件
            //1.用于按钮交互
            //按钮
            VerticalLayoutGroup layoutGroup;
            UiEvent restartBtn;
            UiEvent resumeBtn;
            UiEvent optionBtn;
            UiEvent helpBtn;
            UiEvent backBtn;
            UiEvent exitBtn;

            public static GameUi_LevelSettingPanel Load()
            {
                // Builds the panel from the prefab referenced by RefrenceSO.
                return Create(SingletonSo<RefrenceSO>.Instance.GameUi_LevelSettingPanelObj);
            }

            public GameUi_LevelSettingPanel(Transform trans) : base(trans)
            {
                // Each Find must match a child name exactly; a missing child returns null, and the
                // GetComponent call on it then throws.
                this.layoutGroup = trans.Find("Panel").GetComponent<VerticalLayoutGroup>();
                this.restartBtn = layoutGroup.transform.Find("Restart_Btn").GetComponent<UiEvent>();
                this.resumeBtn = layoutGroup.transform.Find("Resume_Btn").GetComponent<UiEvent>();
                this.optionBtn = layoutGroup.transform.Find("Options_Btn").GetComponent<UiEvent>();
                this.helpBtn = layoutGroup.transform.Find("Help_Btn").GetComponent<UiEvent>();
                this.backBtn = layoutGroup.transform.Find("BackToMenu_Btn").GetComponent<UiEvent>();
                this.exitBtn = layoutGroup.transform.Find("Exit_Btn").GetComponent<UiEvent>();
                this.PanelType = PanelType.PauseGame;
                restartBtn.clickAction =
                    () => { GameManager.Instance.RetryLevel(); };
                resumeBtn.clickAction =
                    Hide;
                optionBtn.clickAction =
                    () => { OptionPanel.Instance.Show(); };
                helpBtn.clickAction =
                    () => { HelpPanel.Instance.Show(); };
                backBtn.clickAction =
                    () => { GameManager.Instance.ToBaseScene(); };
                exitBtn.clickAction =
                    () => { Exit();};
                
                
            }
            /// <summary>
            /// With the back button gone, padding 10 and spacing 25 spread the remaining five
            /// buttons. DefaultMode restores padding 0 and spacing 10 when all six show.
            /// </summary>
            public void HideBackBtn()
            {
                backBtn.gameObject.SetActive(false);
                layoutGroup.padding.top = 10;
                layoutGroup.spacing = 25;
            }

            void DefaultMode()
            {
                backBtn.gameObject.SetActive(true);
                layoutGroup.padding.top = 0;
                layoutGroup.spacing = 10;
            }


            protected override void OnShowAction()
            {
                // Closes any open tower UI before the layout is chosen.
                BaseTowerUi.ForceHideCurrentActiveUi();
                // Only the level with id New_Level_0-1 gets the layout without the back button.
                // Every other level resets to the default, so a layout from an earlier show never
                // lingers.
                if (GameManager.Instance._levelScriptObj.LevelId.Equals("New_Level_0-1"))
                {
                    HideBackBtn();
                    return;
                }
                
                DefaultMode();
            }
            void Exit()
            {
                Debug.Log("Exit");
                Application.Quit();
            }
        }
        /// <summary>
        /// One entry in a tower choice list. The constructor activates the given transform and
        /// finds its icon, highlight and name children. SetCell fills them from TowerData, and
        /// BeChoose tints the highlight green when chosen and white otherwise.
        /// </summary>
        private class ChooseCell
        {
            public GameObject obj;

            public string id;
            public int index;
        
            private RectTransform rect;

            /// <summary>
            /// World-space position of the cell's RectTransform, read fresh on each access.
            /// </summary>
            public Vector2 Position=> rect.position;
            private Image iconImg;

            private Image chooseImage;
            private TranslatorText nameText;

            public ChooseCell(int index,Transform trans)
            {
                this.index = index;
                this.obj = trans.gameObject;
                obj.SetActive(true);
                this.rect = trans.GetComponent<RectTransform>();
                this.iconImg = trans.Find("IconImg").GetComponent<Image>();
                this.chooseImage = trans.Find("Choose").GetComponent<Image>();
                this.nameText = trans.Find("NameText").GetComponent<TranslatorText>();

            }

            public void SetCell(TowerData data)
            {
                // The tower's Name serves both as the cell id and as the translation key for the
                // label.
                this.id = data.Name;
                this.iconImg.sprite = data.Icon;
                this.nameText.SetByKey(data.Name);
            }


            public void BeChoose(bool isChoose)
            {
                if (isChoose)
                {
                    chooseImage.color = Color.green;
                }
                else
                {
                    chooseImage.color = Color.white;
                }
            }
        }

        /// <summary>
        /// One hover-selectable upgrade option: pointer enter and exit set selected, and a click
        /// buys the upgrade only while it is selected and affordable.
        /// </summary>
        private class UpgradeSelectPanel
        {
            private bool _selected;

            private readonly Color selectColor = new Color(0.1f, 0.5f, 0f, 1);
            private readonly Color notSelectColor = Color.white;

            public bool selected
            {
                get => _selected;
                // Only real changes reach BeSelect, so repeated enter events don't restart the
                // scale tween. The field is updated after BeSelect runs.
                set
                {
                    if(_selected==value)
                        return;
                    
                    BeSelect(value);
                    _selected = value;
                }
            }
          
            private UiEvent uiEvent;
            Image backImage;
            Text idText;
            Text priceText;
            Image iconImage;

            TowerData towerData;

            RectTransform rectTransform;
            Image bgImage;
            Animator animator;

            public UpgradeSelectPanel(Transform panelTrans)
            {
                uiEvent = panelTrans.GetComponent<UiEvent>();
                uiEvent.clickAction = ClickPanel;
                uiEvent.enterAction = EnterPanel;
                uiEvent.exitAction = ExitPanel;
                rectTransform = panelTrans as RectTransform;
                // backImage and bgImage both refer to the Image on the panel root.
                backImage=panelTrans.GetComponent<Image>();
                bgImage=panelTrans.GetComponent<Image>();
                idText = panelTrans.Find("IdText").GetComponent<Text>();
                priceText = panelTrans.Find("PriceText").GetComponent<Text>();
                iconImage =panelTrans.Find("Icon").GetComponent<Image>();

                animator = panelTrans.GetComponent<Animator>();
            }
        
            void BeSelect(bool isChoose)
            {
                bgImage.material = MaterialManager.Instance[isChoose ? VisualState.Selected : VisualState.Default];
              

                // Tweens over 0.2 seconds to StaticValue's enter or exit button size, and the
                // animator runs only while the option is selected.
                Vector3 scale = isChoose ? StaticValue.BtnEnterSize : StaticValue.BtnExitSize;
                rectTransform.DOScale(scale,0.2f);
            
                animator.enabled = isChoose;
            }

            public void ClickPanel()
            {
                // The click needs both a hover selection and enough coins, per CoinManager, for
                // this tower's parameter; otherwise it is ignored.
                if (!this.selected || !CoinManager.Instance.CheckTowerBuildCoin(this.towerData.Parameter))
                {
                    return;
                }

                // Broadcasts the chosen tower on ChooseUpgradeTower, then deselects and hides all
                // font layers.
                BaseEvent<SceneEventCenter>.Instance.EventTrigger<TowerData>("ChooseUpgradeTower", this.towerData);

                selected = false;
                LayerPanel.Instance.HideAllFont();
            }

            private void EnterPanel()
            {
                this.selected = true;
            }

            void ExitPanel()
            {
                this.selected = false;
            }
        }
      
    }
}
