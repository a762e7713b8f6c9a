/*
 * Sets up the UI of the level map scene. Init loads the home, illustrated, editor, option, help
 * and reward panels and enables the UI input actions. After 0.1 seconds it loads the talent and
 * world map panels and sets up the pinned text. The pinned text goes through the same enter,
 * deactivate, hide and reactivate sequence as in Game_UiManager.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using ui;
using DG.Tweening;
using other;
using tower;
using Translator;
using GridSystem;
using Object = UnityEngine.Object;
using TowerData = so.TowerData;
using audio;
using Random = System.Random;
using so;
using game.Other;
using UnityEngine.Events;



namespace game.manager
{
    public class LevelMapUiManger : UiManager<LevelMapUiManger>
    {
        [SerializeField]
        private AudioClip bgmAudioClip;

        protected override void Init()
        {
            base.Init();
            InitPanel();
            
        }

        protected override void InitPanel()
        {
            base.InitPanel();
            
            HomeUi_HeroPanel.Load();
            HomeUi_TowerPanel.Load();
            HomeUi_Level_Panel.Load();
            HomeUi_SettingPanel.Load();
            
            
            GameUi_IllustratedPanel.Load();
            other.HomeUi_EditorPanel.Load();
            OptionPanel.Load();
            HelpPanel.Load();
            Homeui_RewardPanel.Load();
            
            Mono_Extend.DelayExecute(this,0.1f, () =>
            {
                HomeUi_TalentPanel.Load();
                LevelMapUi_WorldMap_Panel.Load();

                PinTextMeshPro.Instance.NormalEnter("test",LayerPanel.Panel_Font, ObjPool.poolPos);
                PinTextMeshPro.Instance.gameObject.SetActive(false);
                Mono_Extend.DelayExecute(this,0.1f, () =>
                {
                    PinTextMeshPro.Instance.Hide();
                    PinTextMeshPro.Instance.gameObject.SetActive(true);
                });
                
                // Scheduled inside the first delayed callback, so the background music fades in
                // about 2.1 seconds after InitPanel runs.
                Mono_Extend.DelayExecute(this,2f, () =>
                {
                    AudioManager.Instance.FadeInBgm(bgmAudioClip);
                });
            });
            
            
            // The default panel comes from the GameUi_LevelSettingPanel singleton, which this
            // method does not load itself.
            LayerPanel.Instance.SetDefaultPanel(SingletonPanel<Game_UiManager.GameUi_LevelSettingPanel>.Instance);
            
            Ui_InputAction.Instance.Enable(true);

           
        }
    }
}
