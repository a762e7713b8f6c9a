/*
 * Builds one tower slot in the equip view from two parts. A detail part shows the icon, lock
 * state, new tags and an outline for the currently shown tower, and a choose part equips the tower
 * into its basic tower's local record. TowerCell holds the state both nested classes read: the
 * cell's TowerData and the LocalBasicTowerData looked up by the basic tower's name. Equip marks
 * are redrawn from CheckHadTower on construction, on OnShow and on the per-basic-tower
 * "ChooseTower_{name}_Update" event, and RemoveListener detaches both event listeners.
 */
using data;
using so;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ui
{
    public class TowerCell
    {
        /// <summary>
        /// Local record of the basic tower this slot belongs to. The nested TowerChoose reads this
        /// private field through its TowerCell reference.
        /// </summary>
        private LocalBasicTowerData basicTowerData;
        public TowerDetailChooseTowerCell towerDetail;
        public TowerChoose towerChoose;
        
        private TowerData towerData;

        public TowerCell(Transform transform, Basic_TowerData basicTowerData)
        {
            towerData = transform.GetComponent<TowerMsgCell>().Data;
            this.basicTowerData = LocalTowerThing.GetLocalBasicTowerData(basicTowerData.Name);
            towerDetail = new TowerDetailChooseTowerCell(transform.Find("Detail"));
            towerChoose = new TowerChoose(transform.Find("Choose"), this, towerData);

            // The event name embeds the basic tower's name, so only slots of that basic tower
            // refresh when it fires.
            BaseEvent<EventCenter>.Instance.AddListener($"ChooseTower_{this.basicTowerData.Name}_Update", UpdateTowerData);
            
            // Must come after towerChoose is created, because UpdateTowerData calls into it.
            UpdateTowerData();
        }

        public void OnShow()
        {
            towerDetail.OnShow();
            towerChoose.OnShow();
        }

        public void RemoveListener()
        {
            towerDetail.RemoveListener();
            BaseEvent<EventCenter>.Instance.RemoveListener($"ChooseTower_{basicTowerData.Name}_Update", UpdateTowerData);
            
        }
        
        
        
        /// <summary>
        /// Shows the equip marks only when the basic tower's record already holds this tower's
        /// name.
        /// </summary>
        private void UpdateTowerData()
        {
            towerChoose.SetChoose(basicTowerData.CheckHadTower(towerData.Name));
        }
        
        

        public class TowerDetailChooseTowerCell
        {
            private TowerData towerData;
            private GameObject outLine;

            public TowerLockItem towerLockItem;
            private TowerMsgCell towerMsgCell;
            
            private NewTag newTag;
            private ClickUpDownButton btn;

            /// <summary>
            /// Receives the Detail child. TowerMsgCell and NewTag are looked up on its parent (the
            /// slot root), while the icon, outline, lock item and button sit under Detail.
            /// </summary>
            public TowerDetailChooseTowerCell(Transform transform)
            {
                towerMsgCell = transform.parent.GetComponent<TowerMsgCell>();
                towerLockItem = transform.GetComponentInChildren<TowerLockItem>();
                Image icon = transform.Find("Icon").GetComponent<Image>();
                newTag = transform.parent.Find("NewTag").GetComponent<NewTag>();
                outLine = transform.Find("OutLine").gameObject;
                btn = transform.GetComponent<ClickUpDownButton>();
                btn.clickAction = ChooseTower;

                towerData = towerMsgCell.Data;
                towerLockItem.SetTowerName(towerData.Name);
                icon.sprite = towerMsgCell.Data.Icon;
                BaseEvent<EventCenter>.Instance.AddListener("UpdateCurrentShowTowerDataName", ClickChooseTower);
            }

            /// <summary>
            /// isChecked is set before Save, so the checked flag is stored together with the
            /// choice. The tags are then redrawn from that same record.
            /// </summary>
            private void ChooseTower()
            {
                LocalTowerThing.UpdateCurrentShowTowerDataName(towerData.Name);
                
                
                LocalTowerData localTowerData = LocalTowerDataDic.LocalTowerData(towerData.Name);
                
                //点击的时候默认点击过
                localTowerData.isChecked = true;
                
                //保存一下
                LocalTowerThing.Save();
                
                //显示形态紫点
                newTag.SetNewFormTag(localTowerData.showNewFormTag);
                //显示解锁紫点
                newTag.Enable(localTowerData.showNewTag);
                
                //清除点击效果 用于消除键盘选的时候增加了tab感
                EventSystem.current.SetSelectedGameObject(null);
            }

            /// <summary>
            /// Listener for "UpdateCurrentShowTowerDataName". Every detail cell redraws its tags,
            /// and only the cell whose tower name equals CurrentShowTowerName keeps its outline on.
            /// </summary>
            private void ClickChooseTower()
            {
                //播放选择图片
                LocalTowerData localTowerData = LocalTowerDataDic.LocalTowerData(towerData.Name);
                //显示形态紫点
                newTag.SetNewFormTag(localTowerData.showNewFormTag);
                //显示解锁紫点
                newTag.Enable(localTowerData.showNewTag); 
                outLine.gameObject.SetActive(LocalTowerThing.CurrentShowTowerName == towerMsgCell.Data.Name);
            }

            public void RemoveListener()
            {
                BaseEvent<EventCenter>.Instance.RemoveListener("UpdateCurrentShowTowerDataName", ClickChooseTower);
            }
            
            public void OnShow()
            {
                LocalTowerData localTowerData = LocalTowerDataDic.LocalTowerData(towerData.Name);
                ((Behaviour)btn).enabled = localTowerData.isUnLock;
                towerLockItem.CheckLockState(localTowerData);
                //显示形态紫点
                newTag.SetNewFormTag(localTowerData.showNewFormTag);
                //显示解锁紫点
                newTag.Enable(localTowerData.showNewTag);
            }
        }
        
        public class TowerChoose
        {
            private GameObject chooseOutLine;
            private GameObject equipObj;

            private TowerCell towerCell;
            private TowerChooseClick chooseBtn;
            private LocalTowerData localTowerData;
            private GameObject gameObject;

            public TowerChoose(Transform transform, TowerCell towerCell, TowerData towerData)
            {
                gameObject = transform.gameObject;
                this.towerCell = towerCell;
                // Fetched once here and read later by OnShow for the unlock check.
                this.localTowerData = LocalTowerDataDic.LocalTowerData(towerData.Name);
                // The outline is taken from the sibling Detail object, so equipping also lights
                // the detail frame.
                chooseOutLine = transform.parent.Find("Detail").Find("ChooseOutline").gameObject;
                equipObj = transform.Find("Equip").gameObject;
                chooseBtn = transform.GetComponent<TowerChooseClick>();
                chooseBtn.clickAction = OnChooseBtnClick;
            }

            public void OnShow()
            {
                // A locked tower hides the whole choose part, so it cannot be equipped.
                if(!localTowerData.isUnLock)
                {
                    gameObject.SetActive(false);
                    return;
                }
                gameObject.SetActive(true);
                SetChoose(towerCell.basicTowerData.CheckHadTower(towerCell.towerData.Name));
            }
            
            public void SetChoose(bool isChoose)
            {
                equipObj.SetActive(isChoose);
                chooseOutLine.SetActive(isChoose);
            }
            
            /// <summary>
            /// Equips this tower into the basic tower's record. SetChoose then reads the record
            /// back instead of assuming success, so the marks match whatever UpdateChooseTower
            /// stored.
            /// </summary>
            private void OnChooseBtnClick()
            {
                //如果点击了已经装备的按钮 直接返回避免重复操作 影响动画
                if (towerCell.basicTowerData.CheckHadTower(towerCell.towerData.Name)) return;
                
                //播放声音反馈
                AudioFxSo.Instance.TowerClickFx.PlayClip();
                
                item.UiFxPlayer.PlayUiFx("Fx_Ui_TowerEquip", equipObj.GetComponent<RectTransform>());
                towerCell.basicTowerData.UpdateChooseTower(towerCell.towerData.Name);
                SetChoose(towerCell.basicTowerData.CheckHadTower(towerCell.towerData.Name));
            }
        }  

       
    }
}
