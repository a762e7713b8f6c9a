using data;
using game;
using game.manager;
using Translator;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// One level before it is played: its name and the three marks the slot has for it under
    /// "Stars" (passed, passed with the core at full health, challenge cleared). The start button
    /// makes it the level GameManager builds and loads the Level scene.
    /// </summary>
    public class HomeUi_Level_Panel : SingletonPanel<HomeUi_Level_Panel>
    {
        private readonly TranslatorTextMeshPro nameText;
        private readonly GameObject passedObj;
        private readonly GameObject maxHpPassedObj;
        private readonly GameObject challengeClearObj;
        private string levelId;

        public static HomeUi_Level_Panel Load()
        {
            return Create(RefrenceSO.Instance.HomeUi_LevelPanelObj);
        }

        public HomeUi_Level_Panel(Transform trans) : base(trans)
        {
            nameText = trans.Find("Name").GetComponent<TranslatorTextMeshPro>();
            Transform stars = trans.Find("Stars");
            passedObj = stars.Find("Passed").gameObject;
            maxHpPassedObj = stars.Find("MaxHpPassed").gameObject;
            challengeClearObj = stars.Find("ChallengeClear").gameObject;
            trans.Find("CloseBtn").GetComponent<ClickUpDownButton>().clickAction = Hide;
            trans.Find("StartBtn").GetComponent<ClickUpDownButton>().clickAction = StartLevel;
        }

        /// <summary>
        /// Shows the panel for the level with this id (New_Level_1-1 ...).
        /// </summary>
        public void ShowLevel(string levelId)
        {
            this.levelId = levelId;
            LocalLevelData localLevelData = LocalLevelThing.LocalLevelDataDic.Get(levelId);
            nameText.SetByKey(ResourcesDataManager.GetLevelScipt(levelId).NameKey);
            passedObj.SetActive(localLevelData.isPassed);
            maxHpPassedObj.SetActive(localLevelData.isMaxHpPassed);
            challengeClearObj.SetActive(localLevelData.isChallengeClear);
            Show();
        }

        /// <summary>
        /// The panel goes with the scene, so it is left as it is.
        /// </summary>
        private void StartLevel()
        {
            GameManager.Instance._levelScriptObj = ResourcesDataManager.GetLevelScipt(levelId);
            SceManager.LoadScene(SceneType.Level);
        }
    }
}
