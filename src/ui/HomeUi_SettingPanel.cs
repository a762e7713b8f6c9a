using data;
using game.manager;
using other;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The home menu: resume, the option and help panels, the difficulty editor
    /// (HomeUi_EditorPanel), back to the title screen and quit; the buttons sit under "Panel".
    /// </summary>
    public class HomeUi_SettingPanel : SingletonPanel<HomeUi_SettingPanel>
    {
        public static HomeUi_SettingPanel Load()
        {
            return Create(RefrenceSO.Instance.HomeUi_SettingPanelObj);
        }

        public HomeUi_SettingPanel(Transform trans) : base(trans)
        {
            Transform panel = trans.Find("Panel");
            panel.Find("Resume_Btn").GetComponent<UiEvent>().clickAction = Hide;
            panel.Find("Options_Btn").GetComponent<UiEvent>().clickAction = () => { OptionPanel.Instance.Show(); };
            panel.Find("Help_Btn").GetComponent<UiEvent>().clickAction = () => { HelpPanel.Instance.Show(); };
            // The editor is made on first use where the scene has not loaded it.
            panel.Find("Editor_Btn").GetComponent<UiEvent>().clickAction = HomeUi_EditorPanel.StaticShowOrHide;
            panel.Find("BackToMenu_Btn").GetComponent<UiEvent>().clickAction = () => { SceManager.LoadScene(SceneType.GameStart); };
            panel.Find("Exit_Btn").GetComponent<UiEvent>().clickAction = Exit;
        }

        void Exit()
        {
            Debug.Log("Exit");
            Application.Quit();
        }
    }
}
