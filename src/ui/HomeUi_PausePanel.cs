using data;
using game.manager;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The home scene's pause menu: the game stays paused while it is shown (PauseGame). Resume,
    /// the option panel, back to the title screen and quit; the buttons sit under "Panel".
    /// </summary>
    public class HomeUi_PausePanel : SingletonPanel<HomeUi_PausePanel>
    {
        public static HomeUi_PausePanel Load()
        {
            return Create(RefrenceSO.Instance.HomeUi_PausePanelObj);
        }

        public HomeUi_PausePanel(Transform trans) : base(trans)
        {
            PanelType = PanelType.PauseGame;
            Transform panel = trans.Find("Panel");
            panel.Find("Resume_Btn").GetComponent<UiEvent>().clickAction = Hide;
            panel.Find("Options_Btn").GetComponent<UiEvent>().clickAction = () => { OptionPanel.Instance.Show(); };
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
