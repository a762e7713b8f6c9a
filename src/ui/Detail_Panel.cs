using data;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The detail window of the character last clicked, beside the HUD: the child
    /// "EnemyDetailPanel" for an enemy, "SoldierDetailPanel" for a soldier. Only one of them is
    /// active, and hiding the window lets both drop the character they show.
    /// </summary>
    public class Detail_Panel : SingletonPanel<Detail_Panel>
    {
        public override LayerType TargetLayerType => LayerType.StaticUi;

        private readonly EnemyDetailPanel enemyDetailPanel;
        private readonly SoldierDetailPanel soldierDetailPanel;

        public static Detail_Panel Load()
        {
            return Create(RefrenceSO.Instance.DetailUiObj);
        }

        public Detail_Panel(Transform trans) : base(trans)
        {
            enemyDetailPanel = new EnemyDetailPanel(trans.Find("EnemyDetailPanel"));
            soldierDetailPanel = new SoldierDetailPanel(trans.Find("SoldierDetailPanel"));
            // On the HUD's layer from the start, with no unit to show yet.
            enemyDetailPanel.obj.SetActive(false);
            soldierDetailPanel.obj.SetActive(false);
        }

        /// <summary>
        /// Shows the view for the detail's kind; any other kind (a tower's) has no view and hides
        /// the window.
        /// </summary>
        public void ShowDetail(DetailData detailData)
        {
            switch (detailData)
            {
                case EnemyDetail enemyDetail:
                    soldierDetailPanel.HideDetail();
                    soldierDetailPanel.obj.SetActive(false);
                    enemyDetailPanel.obj.SetActive(true);
                    enemyDetailPanel.SeDetail(enemyDetail);
                    Show();
                    break;
                case SoldierDetail soldierDetail:
                    enemyDetailPanel.HideDetail();
                    enemyDetailPanel.obj.SetActive(false);
                    soldierDetailPanel.obj.SetActive(true);
                    soldierDetailPanel.SeDetail(soldierDetail);
                    Show();
                    break;
                default:
                    Hide();
                    break;
            }
        }

        protected override void OnHideAction()
        {
            enemyDetailPanel.HideDetail();
            soldierDetailPanel.HideDetail();
        }
    }
}
