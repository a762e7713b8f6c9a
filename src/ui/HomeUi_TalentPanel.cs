using System.Collections.Generic;
using data;
using game;
using so;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The four talent trees of GameSetting, under "Support", "Physical", "Magic" and "Soldier".
    /// A tree's cells are named after their slot, "Talent_0_0" (the root), "Talent_1_0" to
    /// "Talent_1_2" and "Talent_2_0" to "Talent_2_2". The root can be taken at once, a row 1
    /// talent once the root is taken, a row 2 talent once the row 1 talent above it is taken. A
    /// cell shows its TalentCellState through the child named after it: Dark (cannot be taken
    /// yet), Enable (can be taken) or Light (taken). Clicking an Enable cell takes the talent and
    /// saves the slot's talents; hovering a cell shows the talent's description.
    /// </summary>
    public class HomeUi_TalentPanel : SingletonPanel<HomeUi_TalentPanel>
    {
        /// <summary>
        /// The cell names in the order of the tree's index (TalentTreeSkillData[i]).
        /// </summary>
        private static readonly string[] cellNames =
        {
            "Talent_0_0",
            "Talent_1_0", "Talent_1_1", "Talent_1_2",
            "Talent_2_0", "Talent_2_1", "Talent_2_2"
        };

        private readonly List<TalentCell> talentCells = new List<TalentCell>();

        public static HomeUi_TalentPanel Load()
        {
            return Create(RefrenceSO.Instance.HomeUi_TalentPanelObj);
        }

        public HomeUi_TalentPanel(Transform trans) : base(trans)
        {
            trans.Find("CloseBtn").GetComponent<ClickUpDownButton>().clickAction = Hide;

            GameSetting gameSetting = GameSetting.Instance;
            AddTree(trans.Find("Support"), gameSetting.supportTalentTreeData);
            AddTree(trans.Find("Physical"), gameSetting.physicalTowerTalentTreeData);
            AddTree(trans.Find("Magic"), gameSetting.magicTowerTalentTreeData);
            AddTree(trans.Find("Soldier"), gameSetting.soldierTowerTalentTreeData);
        }

        /// <summary>
        /// Index 0 is the root; 1 to 3 hang on the root and 4 to 6 on the talent three places
        /// before them (1_0 above 2_0, and so on).
        /// </summary>
        private void AddTree(Transform tree, TalentTreeSkillData treeData)
        {
            TalentCell[] cells = new TalentCell[cellNames.Length];
            for (int i = 0; i < cellNames.Length; i++)
            {
                TalentCell parent = i == 0 ? null : i < 4 ? cells[0] : cells[i - 3];
                cells[i] = new TalentCell(tree.Find(cellNames[i]), treeData[i], parent);
                talentCells.Add(cells[i]);
            }
        }

        protected override void OnShowAction()
        {
            UpdateCells();
        }

        private void UpdateCells()
        {
            foreach (TalentCell talentCell in talentCells)
            {
                talentCell.UpdateState();
            }
        }

        private class TalentCell
        {
            private readonly SkillDetail skillDetail;
            private readonly TalentCell parent;
            private readonly ClickUpDownButton btn;
            private readonly Dictionary<TalentCellState, GameObject> stateObjDic = new Dictionary<TalentCellState, GameObject>();
            private TalentCellState state;

            public TalentCell(Transform transform, SkillDetail skillDetail, TalentCell parent)
            {
                this.skillDetail = skillDetail;
                this.parent = parent;
                foreach (TalentCellState cellState in System.Enum.GetValues(typeof(TalentCellState)))
                {
                    stateObjDic.Add(cellState, transform.Find(cellState.ToString()).gameObject);
                }
                btn = transform.GetComponent<ClickUpDownButton>();
                btn.clickAction = Click;
                btn.enterAction = Enter;
                btn.exitAction = Exit;
            }

            /// <summary>
            /// The slot keeps a talent by the name of its class (Support_Talent_0_0 ...).
            /// </summary>
            private LocalSkillData LocalSkillData => LocalTalentThing.GetLocalSkillData(skillDetail.GetType().Name);

            private bool IsUnlock => LocalSkillData.isUnlock;

            public void UpdateState()
            {
                if (IsUnlock)
                {
                    state = TalentCellState.Light;
                }
                else if (parent == null || parent.IsUnlock)
                {
                    state = TalentCellState.Enable;
                }
                else
                {
                    state = TalentCellState.Dark;
                }

                foreach (KeyValuePair<TalentCellState, GameObject> pair in stateObjDic)
                {
                    pair.Value.SetActive(pair.Key == state);
                }
            }

            /// <summary>
            /// Taking a talent can open the ones below it, so every cell is drawn again.
            /// </summary>
            private void Click()
            {
                if (state != TalentCellState.Enable) return;
                LocalSkillData.isUnlock = true;
                DataManager.Instance.LocalSkillThingHandler.SaveData();
                Instance.UpdateCells();
            }

            private void Enter()
            {
                PinTextMeshPro.Instance.NormalEnter(skillDetail.Description, btn.rectTransform, new Vector2(0, 90));
            }

            private void Exit()
            {
                PinTextMeshPro.Instance.Hide();
            }
        }
    }
}
