/*
 * Wraps a tower-list cell's Transform, reading its TowerData from the attached TowerMsgCell and
 * wiring up the icon, lock display, new tag and choose button. Clicking the button records the
 * tower as the shown one, marks its local record checked and saves. The cell also redraws its new
 * tag whenever the "UpdateCurrentShowTowerDataName" event fires, and OnShow refreshes the lock
 * state and tag from the local record. RemoveListener has to be called before the cell is dropped,
 * because the listener added in the constructor stays registered until then.
 */
using data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using so;

namespace ui
{
    public class BasicTowerCell
    {
        public TowerData towerData;
        private TowerMsgCell towerMsgCell;

        public TowerLockItem towerLockItem;
        private NewTag newTag;

        /// <summary>
        /// Expects children named Icon, TowerLock, ChooseBtn and NewTag, each carrying the
        /// component fetched here. If one is missing, Find returns null and the chained
        /// GetComponent call throws.
        /// </summary>
        public BasicTowerCell(Transform transform)
        {
            towerMsgCell = transform.GetComponent<TowerMsgCell>();
            towerData = towerMsgCell.Data;

            Image icon = transform.Find("Icon").GetComponent<Image>();
            towerLockItem = transform.Find("TowerLock").GetComponent<TowerLockItem>();
            Button chooseBtn = transform.Find("ChooseBtn").GetComponent<Button>();
            newTag = transform.Find("NewTag").GetComponent<NewTag>();
            icon.sprite = towerMsgCell.Data.Icon;

            BaseEvent<EventCenter>.Instance.AddListener("UpdateCurrentShowTowerDataName", ClickChooseTower);
            chooseBtn.onClick.AddListener(ChooseTower);

            towerLockItem.SetTowerName(towerData.Name);
        }

        private void ChooseTower()
        {
            //更换展示信息
            LocalTowerThing.UpdateCurrentShowTowerDataName(towerData.Name);

            LocalTowerData localTowerData = LocalTowerDataDic.LocalTowerData(towerData.Name);
            
            //点击的时候默认点击过
            localTowerData.isChecked = true;
            
            //保存一下
            LocalTowerThing.Save(); 
            
            newTag.gameObject.SetActive(localTowerData.showUnlockNewTag); 
        }

        private void ClickChooseTower()
        {
            //播放选择图片
            LocalTowerData localTowerData = LocalTowerDataDic.LocalTowerData(towerData.Name);
            //显示解锁紫点
            newTag.gameObject.SetActive(localTowerData.showUnlockNewTag);
        }

        public virtual void RemoveListener()
        {
            BaseEvent<EventCenter>.Instance.RemoveListener("UpdateCurrentShowTowerDataName", ClickChooseTower);
        }

        public void OnShow()
        {
            LocalTowerData localTowerData = LocalTowerDataDic.LocalTowerData(towerData.Name);
            towerLockItem.CheckLockState(localTowerData);
            //显示解锁紫点
            newTag.gameObject.SetActive(localTowerData.showUnlockNewTag);
        }
    }
}
