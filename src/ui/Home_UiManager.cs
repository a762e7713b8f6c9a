/*
 * Sets up the home scene's UI. Init runs the base setup, loads the home panels and then the camera
 * layout. InitPanel loads most panels at once, defers the talent and world map panels by 0.1
 * seconds, and makes the setting panel the default.
 */
using Translator;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using other;

namespace ui
{
    public class Home_UiManager : UiManager<Home_UiManager>
    {
         
        protected override void Init()
        {
            base.Init();
            InitPanel();
            CinemachineSwitcher.LoadCM_Level_1920();
        }

        protected override void InitPanel()
        {
            base.InitPanel();
            HomeUi_HeroPanel.Load();
            HomeUi_TowerPanel.Load();
            HomeUi_Level_Panel.Load();
            HomeUi_SettingPanel.Load();
            HomeUi_PausePanel.Load();
            OptionPanel.Load();
            this.DelayExecute(0.1f, () =>
            {
                HomeUi_TalentPanel.Load();
                WorldMap_Panel.Load();
            });

            LayerPanel.Instance.SetDefaultPanel(HomeUi_SettingPanel.Instance); 
        }
    }
}
