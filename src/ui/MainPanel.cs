using data;
using DG.Tweening;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The title menu, shown as soon as it loads: start opens the save slots, options the option
    /// panel, help the help panel, and quit ends the game. The panels it opens are looked up when
    /// a button is clicked, since they load after it.
    /// </summary>
    public class MainPanel : SingletonPanel<MainPanel>
    {
        private const float fadeTime = 0.3f;

        public static MainPanel Load()
        {
            MainPanel panel = Create(RefrenceSO.Instance.StartUi_MainPanelObj);
            panel.Show();
            return panel;
        }

        public MainPanel(Transform trans) : base(trans)
        {
            trans.Find("StartBtn").GetComponent<ClickUpDownButton>().clickAction = () => { SavePanel.Instance.Show(); };
            trans.Find("OptionBtn").GetComponent<ClickUpDownButton>().clickAction = () => { OptionPanel.Instance.Show(); };
            trans.Find("HelpBtn").GetComponent<ClickUpDownButton>().clickAction = () => { HelpPanel.Instance.Show(); };
            trans.Find("QuitBtn").GetComponent<ClickUpDownButton>().clickAction = Quit;
        }

        /// <summary>
        /// true fades the menu out (while the help panel is up), false fades it back in. The
        /// panel stays on its layer either way; only its CanvasGroup's alpha changes.
        /// </summary>
        public void FadePanel(bool isFade)
        {
            group.DOFade(isFade ? 0 : 1, fadeTime).SetUpdate(true);
        }

        void Quit()
        {
            Debug.Log("Quit");
            Application.Quit();
        }
    }
}
