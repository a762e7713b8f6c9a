using System.Collections.Generic;
using data;
using so;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The tower book. Each child of "TowerGroups" is one basic tower: "BasicTower" is its
    /// BasicTowerCell and every child of "Towers" a TowerCell of a tower it can upgrade into, each
    /// with the TowerMsgCell that names its tower. Clicking a tower makes it the shown one
    /// (LocalTowerThing.UpdateCurrentShowTowerDataName), which the description, the skill
    /// description, the form buttons and the cells follow; a cell's equip button puts its tower
    /// into one of the basic tower's two upgrade slots, and a form button switches the shown
    /// tower's form.
    /// </summary>
    public class HomeUi_TowerPanel : SingletonPanel<HomeUi_TowerPanel>
    {
        private readonly List<BasicTowerCell> basicTowerCells = new List<BasicTowerCell>();
        private readonly List<TowerCell> towerCells = new List<TowerCell>();
        private readonly Tower_Description towerDescription;
        private readonly Tower_Skill_Description towerSkillDescription;
        private readonly TowerFormPanel towerFormPanel;

        public static HomeUi_TowerPanel Load()
        {
            return Create(RefrenceSO.Instance.HomeUi_TowerPanelObj);
        }

        /// <summary>
        /// 静态方法快捷显示或隐藏面板; the panel is made on first use.
        /// </summary>
        public static void StaticShowOrHide()
        {
            if (Instance == null)
            {
                Load();
            }
            Instance.ShowOrHide();
        }

        public HomeUi_TowerPanel(Transform trans) : base(trans)
        {
            trans.Find("CloseBtn").GetComponent<ClickUpDownButton>().clickAction = Hide;

            towerDescription = new Tower_Description(trans.Find("Tower_Description"));
            towerSkillDescription = new Tower_Skill_Description(trans.Find("Tower_Skill_Description"));
            towerFormPanel = new TowerFormPanel(trans.Find("TowerFormPanel"));

            Transform towerGroups = trans.Find("TowerGroups");
            for (int i = 0; i < towerGroups.childCount; i++)
            {
                Transform group = towerGroups.GetChild(i);
                BasicTowerCell basicTowerCell = new BasicTowerCell(group.Find("BasicTower"));
                basicTowerCells.Add(basicTowerCell);

                Basic_TowerData basicTowerData = (Basic_TowerData)basicTowerCell.towerData;
                Transform towers = group.Find("Towers");
                for (int j = 0; j < towers.childCount; j++)
                {
                    towerCells.Add(new TowerCell(towers.GetChild(j), basicTowerData));
                }
            }
        }

        /// <summary>
        /// The cells read the slot's lock and new states again, then the shown tower is announced
        /// once so that every part draws it: the one shown last, or the first basic tower when
        /// none has been shown since the game started.
        /// </summary>
        protected override void OnShowAction()
        {
            towerFormPanel.OnShow();
            towerSkillDescription.OnShow();
            foreach (BasicTowerCell basicTowerCell in basicTowerCells)
            {
                basicTowerCell.OnShow();
            }
            foreach (TowerCell towerCell in towerCells)
            {
                towerCell.OnShow();
            }

            string showTowerName = LocalTowerThing.CurrentShowTowerName ?? basicTowerCells[0].towerData.Name;
            LocalTowerThing.UpdateCurrentShowTowerDataName(showTowerName);
        }

        /// <summary>
        /// The parts listen to EventCenter, which outlives the scene, so they stop listening when
        /// the panel goes away.
        /// </summary>
        public override void RemoveListener()
        {
            base.RemoveListener();
            towerDescription.RemoveListener();
            towerSkillDescription.RemoveListener();
            towerFormPanel.RemoveListener();
            foreach (BasicTowerCell basicTowerCell in basicTowerCells)
            {
                basicTowerCell.RemoveListener();
            }
            foreach (TowerCell towerCell in towerCells)
            {
                towerCell.RemoveListener();
            }
        }
    }
}
