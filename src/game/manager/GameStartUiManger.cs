/*
 * Builds the start-screen UI. Init runs the base setup and then InitPanel. InitPanel loads the
 * looping, main, save, option, help, animation and logo panels, makes the main panel the
 * LayerPanel default, schedules the background music and turns UI input back on. It ends by saving
 * the running application version to local settings when it differs from the stored one.
 */
using ui;
using other;
using UnityEngine;

namespace game.manager
{
    /// <summary>
    /// 開始遊戲介面管理
    /// </summary>
    public class GameStartUiManger : UiManager<GameStartUiManger>
    {
        /// <summary>
        /// Set in the inspector and passed to the audio manager's fade-in 2.5 seconds after
        /// InitPanel starts.
        /// </summary>
        [SerializeField] AudioClip bgmAudioClip;

        MainPanel mainPanel;
        SavePanel savePanel;
        OptionPanel optionPanel;
        HelpPanel helpPanel;

        StartUi_Anim_Panel startUiAnimPanel;
        StartUi_LogoPanel startUiLogoPanel;
        /// <summary>
        /// 遊戲開始時 會執行一次
        /// </summary>
        protected override void Init()
        {
            base.Init();
            // 初始化面板
            InitPanel();
        }
        /// <summary>
        /// 加載面板
        /// </summary>
        protected override void InitPanel()
        {
            base.InitPanel();


            LoopPanel.Load();
            Mono_Extend.DelayExecute(this, 2.5f, () => { Mono_Singleton<audio.AudioManager>.Instance.FadeInBgm(bgmAudioClip); });
            mainPanel = MainPanel.Load();
            LayerPanel.Instance.SetDefaultPanel(mainPanel);
            savePanel = SavePanel.Load();
            optionPanel = OptionPanel.Load();
            helpPanel = HelpPanel.Load();
            startUiAnimPanel = StartUi_Anim_Panel.Load();
            startUiLogoPanel = StartUi_LogoPanel.Load();


            // Time.time counts seconds since the game started, so the logo animation plays only
            // during the first minute of play; coming back to this scene later skips it.
            if (Time.time < 60) startUiLogoPanel.PlayAnim();
            // SceManager.Load turns UI input off before every scene change, so it is switched back
            // on here.
            so.Ui_InputAction.Instance.Enable(true);


            CheckVersionUpdate();
        }
        void CheckVersionUpdate()
        {
            // 版本更動 拿掉新功能通知文字
            if (data.LocalSettingThing.GetDataHandler().Data.version != Application.version)
            {
                // 最後要Save 不然下次進來還是會說版本不同
                data.LocalSettingThing.GetDataHandler().Data.version = Application.version;
                data.LocalSettingThing.GetDataHandler().SaveData();
            }
        }
    }
}
