/*
 * Shows the end-of-level result panel with Home, Retry and Next buttons. Home and Retry show
 * translated tooltips on hover. canHide stays false until a button is clicked, and the
 * CheckCanHide override returns it, so this flag decides whether the panel may hide. GameComplete
 * shows the panel and passes the result type as an integer to GameOverTitle.
 */
using UnityEngine;
using game;
using game.manager;
using data;
using Translator;
using other;
using UnityEngine.UI;
using UnityEngine.Events;
namespace ui
{
    public class GameUi_SettlementPanel : SingletonPanel<GameUi_SettlementPanel>
    {
        GameOverTitle gameOverTitle;
        /// <summary>
        /// Starts false and becomes true only inside a button click.
        /// </summary>
        bool canHide;
        public static GameUi_SettlementPanel Load()
        {
            return Create(RefrenceSO.Instance.GameUi_SettlementPanelObj);
        }
        public GameUi_SettlementPanel(Transform trans) : base(trans)
        {

            var root = trans.Find("Btn");
            var homeBtn = root.Find("Home_Btn").GetComponent<ClickUpDownButton>();
            var retryBtn = root.Find("Retry_Btn").GetComponent<ClickUpDownButton>();
            var nextBtn = root.Find("Next_Btn").GetComponent<ClickUpDownButton>();
            homeBtn.enterAction = ()=> { PinTextMeshPro.Instance.NormalEnterByKey("Ui_LevelSetting_BackToMap", homeBtn.rectTransform, new Vector2(0, 90)); };
            retryBtn.enterAction = () => { PinTextMeshPro.Instance.NormalEnterByKey("Ui_LevelSetting_Restart",retryBtn.rectTransform,new Vector2(0,90)); };
            homeBtn.exitAction = () => { PinTextMeshPro.Instance.Hide(); };
            retryBtn.exitAction = () => { PinTextMeshPro.Instance.Hide(); };
            gameOverTitle = trans.GetComponent<GameOverTitle>();
            gameOverTitle.Init();
            canHide = false;
            // canHide is set before Hide so the override lets the panel close. Only then does the
            // scene change start.
            homeBtn.clickAction = () => { canHide = true; Hide(); GameManager.Instance.ToBaseScene(); };
            retryBtn.clickAction = () => { canHide = true; Hide(); GameManager.Instance.RetryLevel(); };
            // Next has no hover tooltip, unlike Home and Retry.
            nextBtn.clickAction = () => { canHide = true; Hide(); GameManager.Instance.ToLevelMapScene(); };
        }


        protected override bool CheckCanHide()
        {
            return canHide;
        }

        /// <summary>
        /// The enum is cast to int for GameOverTitle, so the numeric value of each SettlementType
        /// member matters.
        /// </summary>
        public void GameComplete(SettlementType type)
        {
            Show();
            gameOverTitle.GameOver((int)type);
        }
    }
}
