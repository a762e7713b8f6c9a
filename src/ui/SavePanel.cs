using data;
using game;
using game.manager;
using TMPro;
using tool;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The three save slots of DataManager. Each slot shows its play time; choosing one makes it
    /// the current slot, writes it and loads the level map; deleting one resets its data to a new
    /// slot's.
    /// </summary>
    public class SavePanel : SingletonPanel<SavePanel>
    {
        private const int slotCount = 3;

        private readonly TextMeshProUGUI[] timeTexts = new TextMeshProUGUI[slotCount];

        public static SavePanel Load()
        {
            return Create(RefrenceSO.Instance.StartUi_SavePanelObj);
        }

        /// <summary>
        /// Slot i is the child "Slot_i" with the buttons "Choose" and "Delete" and the text
        /// "TimeText".
        /// </summary>
        public SavePanel(Transform trans) : base(trans)
        {
            trans.Find("Back").GetComponent<ClickUpDownButton>().clickAction = Hide;
            for (int i = 0; i < slotCount; i++)
            {
                // Each button keeps its own index.
                int index = i;
                Transform slot = trans.Find("Slot_" + i);
                slot.Find("Choose").GetComponent<ClickUpDownButton>().clickAction = () => { ChooseSlot(index); };
                slot.Find("Delete").GetComponent<ClickUpDownButton>().clickAction = () => { DeleteSlot(index); };
                timeTexts[i] = slot.Find("TimeText").GetComponent<TextMeshProUGUI>();
            }
        }

        protected override void OnShowAction()
        {
            for (int i = 0; i < slotCount; i++)
            {
                UpdateSlot(i);
            }
        }

        void ChooseSlot(int index)
        {
            DataManager.Instance.SetFileIndex(index);
            DataManager.Instance.SaveAllData();
            SceManager.LoadScene(SceneType.LevelMap);
        }

        void DeleteSlot(int index)
        {
            DataManager.Instance.DeleteData(index);
            UpdateSlot(index);
        }

        /// <summary>
        /// The play time in its two largest units, for example "01h 01m".
        /// </summary>
        void UpdateSlot(int index)
        {
            double runTime = DataManager.Instance.LocalUserSaveThingHandlerList[index].Data.runTime;
            timeTexts[index].text = TimeTool.ToTimeStr((long)runTime);
        }
    }
}
