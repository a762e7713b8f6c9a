using System.Collections.Generic;
using data;
using game;
using game.manager;
using so;
using Translator;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// What a level gave when it was passed for the first time: back on the level map after such
    /// a pass, the panel shows at once with one cell for each tower and each tower form the level
    /// unlocks (LevelUnlockThingDataDic). A level that unlocks nothing shows no panel. The cells
    /// are cloned from the template "List/RewardCell", which has an "Icon" and a "Name".
    /// </summary>
    public class Homeui_RewardPanel : SingletonPanel<Homeui_RewardPanel>
    {
        private readonly Transform list;
        private readonly Transform cellOri;

        public static Homeui_RewardPanel Load()
        {
            Homeui_RewardPanel panel = Create(RefrenceSO.Instance.HomeUi_RewardPanelObj);
            if (SceManager.PreSceneType == SceneType.Level && GameManager.IsFirstPass)
            {
                panel.ShowLevelReward(GameManager.LevelScriptObj.LevelId);
            }
            return panel;
        }

        public Homeui_RewardPanel(Transform trans) : base(trans)
        {
            list = trans.Find("List");
            cellOri = list.Find("RewardCell");
            cellOri.gameObject.SetActive(false);
            trans.Find("CloseBtn").GetComponent<ClickUpDownButton>().clickAction = Hide;
        }

        private void ShowLevelReward(string levelId)
        {
            LevelUnlockThingDataDic unlockThingDataDic = LocalUnlockThing.GetData();
            if (!unlockThingDataDic.ContainsKey(levelId)) return;
            LocalUnlockThing unlockThing = unlockThingDataDic[levelId];
            if (unlockThing.towers.Count == 0 && unlockThing.forms.Count == 0) return;

            // Shown before the cells are made: a text set by SetText is written over from its key
            // when its object is enabled, so the form names must come after.
            Show();

            foreach (string towerName in unlockThing.towers)
            {
                TowerData towerData = ResourcesDataManager.GetTowerData(towerName);
                AddCell(towerData).SetByKey(towerData.Parameter.NameKey);
            }

            // A form is named as the tower description names it: the tower's name, then the
            // form's name, whose key is the tower's name key with "_Form_" and the index.
            foreach (KeyValuePair<string, List<string>> pair in unlockThing.forms)
            {
                TowerData towerData = ResourcesDataManager.GetTowerData(pair.Key);
                foreach (string form in pair.Value)
                {
                    string towerName = TranslateTerm_So.GetTermTrans(towerData.Parameter.NameKey);
                    string formName = TranslateTerm_So.GetTermTrans($"{towerData.Parameter.NameKey}_Form_{form}");
                    AddCell(towerData).SetText($"{towerName} {formName}");
                }
            }
        }

        /// <summary>
        /// A new cell with the tower's icon; the caller writes its name.
        /// </summary>
        private TranslatorTextMeshPro AddCell(TowerData towerData)
        {
            Transform cell = Object.Instantiate(cellOri, list);
            cell.gameObject.SetActive(true);
            cell.Find("Icon").GetComponent<Image>().sprite = towerData.Icon;
            return cell.Find("Name").GetComponent<TranslatorTextMeshPro>();
        }
    }
}
