/*
 * Shows the form selector for the currently shown tower: a panel of four form buttons. The panel
 * is hidden for basic towers; for other towers it is redrawn from the current LocalTowerData
 * whenever "UpdateCurrentShowTowerDataName" fires. Clicking an unlocked button clears every choose
 * mark through the panel, plays the shared effect at that button, stores the form index in
 * towerFormType and fires "FormChange". Locked buttons show a hover tip built from the form's
 * level entry.
 */
using System.Collections.Generic;
using data;
using so;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class TowerFormPanel
    {
        private GameObject gameObject;
        public List<TowerFormBtn> towerFormBtns;
        
        
        /// <summary>
        /// One effect object shared by all buttons; PlayFx moves it to the clicked button.
        /// </summary>
        RectTransform fxRect;
        public TowerFormPanel(Transform transform)
        {
            gameObject = transform.gameObject;

            towerFormBtns = new List<TowerFormBtn>();
            
            // Child i becomes the button for form index i, so the first four children must be the
            // buttons, in form order. GetChild throws past the last child.
            for (int i = 0; i < 4; i++)
            {
                towerFormBtns.Add(new TowerFormBtn(this, i, transform.GetChild(i) as RectTransform));
            }

            fxRect = transform.Find("Fx").GetComponent<RectTransform>();
            BaseEvent<EventCenter>.Instance.AddListener("UpdateCurrentShowTowerDataName", ClickChooseTower);
        }

        public void OnShow()
        {
            gameObject.SetActive(false);
            fxRect.gameObject.SetActive(false);
        } 

        public void PlayFx(RectTransform rectTransform)
        {
            fxRect.position = rectTransform.position;
            // Deactivating and reactivating the object restarts its enable-time playback, even
            // when a previous click left it active.
            fxRect.gameObject.SetActive(false);
            fxRect.gameObject.SetActive(true);
        }
        
        
        

        public void RemoveListener()
        {
            BaseEvent<EventCenter>.Instance.RemoveListener("UpdateCurrentShowTowerDataName", ClickChooseTower);
        }
        
        private void ClickChooseTower()
        {
            LocalTowerData currentLocalTowerData = LocalTowerThing.currentShowLocalTowerData;
            //切换时如果是BasicTower 隐藏按键
            if (currentLocalTowerData.towerData is Basic_TowerData)
            {
                gameObject.SetActive(false);
                return;
            }

            //如果是Speica 显示按键
            gameObject.SetActive(true);
            // Each button pulls its unlock flag and new tag from the same record, and marks itself
            // chosen if its index equals towerFormType.
            foreach (TowerFormBtn towerFormBtn in towerFormBtns)
            {
                towerFormBtn.UpdateChoose(currentLocalTowerData);
            }
        }

        /// <summary>
        /// A clicked button calls this before marking itself, so only the clicked button's choose
        /// image stays visible.
        /// </summary>
        public void DisActiveAllBtn() 
        {
            for (int i = 0; i < towerFormBtns.Count; i++)
            {
                towerFormBtns[i].SetDisActive();
            }
        }
    }

    public class TowerFormBtn
    {
        private LocalTowerData localTowerData;

        private Image chooseImage;
        private Image lockImage;
        private ClickUpDownButton clickBtn;
        private TowerFormPanel panel;
        private int index;
        private RectTransform transform;
        private NewTag newTag;
        private bool isUnlock;
        private static string normalKey = "Ui_HomeUi_TowerPanel_FormLock";
        /// <summary>
        /// Set in UpdateChoose. It holds "Null" when there is no form level entry, and that value
        /// suppresses the tip.
        /// </summary>
        private string levelName;

        public TowerFormBtn(TowerFormPanel panel, int index, RectTransform transform)
        {
            this.transform = transform;
            this.panel = panel;
            this.index = index;
            transform.gameObject.SetActive(false);

            chooseImage = transform.Find("Choose").GetComponent<Image>();
            lockImage = transform.Find("Lock").GetComponent<Image>();
            clickBtn = transform.GetComponent<ClickUpDownButton>();
            newTag = transform.Find("NewTag").GetComponent<NewTag>();
            
            transform.gameObject.SetActive(false);
            isUnlock = false;
            
            clickBtn.enterAction = EnterBtn;
            clickBtn.exitAction = ExitBtn;
            clickBtn.clickAction = ClickBtn;
        }

        
        public void UpdateChoose(LocalTowerData localTowerData)
        {
            transform.gameObject.SetActive(true);
            this.localTowerData = localTowerData;

            //先给锁住的赋值 避免下面解锁后要运行按钮状态出错
            bool unLock = false;
            // Index 0 is the base form: always unlocked, with no new tag. Indices 1 to 3 take
            // their flags from the record, and any other index stays locked.
            switch (index)
            {
                case 0:unLock=true;newTag.Enable(false);
                    break;
                case 1:unLock=localTowerData.form_1_UnLock;newTag.Enable(localTowerData.showNewForm1Tag);
                    break;
                case 2:unLock=localTowerData.form_2_UnLock;newTag.Enable(localTowerData.showNewForm2Tag);
                    break;
                case 3:unLock=localTowerData.form_3_UnLock;newTag.Enable(localTowerData.showNewForm3Tag);
                    break;
            }
            isUnlock = unLock;
            
            clickBtn.SetAnimatorEnable(unLock); 
            lockImage.gameObject.SetActive(!unLock);
            chooseImage.gameObject.SetActive(index == localTowerData.towerFormType);
            string form = LocalUnlockThing.GetData().GetFormLevel(localTowerData.towerName, index.ToString());
            // GetFormLevel returns either "Null" or an underscore-separated string whose third
            // part is kept. For example, "a_b_c" gives "c".
            levelName =form.Equals("Null")?"Null":form.Split('_')[2];
        }
        
        private void EnterBtn()
        {
            // Unlocked forms and forms without a level entry show no tip. Otherwise the tip joins
            // the lock text, a translated label and levelName, placed at a (0, 40) offset from the
            // button.
            if (isUnlock || levelName.Equals("Null")) return;
            PinTextMeshPro.Instance.NormalEnter(Translator.TranslateTerm_So.GetTermTrans(normalKey)+" : "+Translator.TranslateTerm_So.GetTermTrans("Ui_Pop_WorldMapPanel_City")+" "+levelName,clickBtn.rectTransform,new Vector2(0,40));
        }

        private void ExitBtn()
        {
            PinTextMeshPro.Instance.Hide();
        }

        public void SetDisActive()
        {
            chooseImage.gameObject.SetActive(false);
        }

        private void ClickBtn()
        {
            if (!isUnlock) return;
            
            panel.DisActiveAllBtn();
            panel.PlayFx(transform);

            AudioFxSo.Instance.towerFormClickFx.PlayClip();
            // Written before "FormChange" fires, so a listener that reads this record during the
            // event sees the new index.
            localTowerData.towerFormType = index;
            //设置一下图片
            chooseImage.gameObject.SetActive(true);

            BaseEvent<EventCenter>.Instance.EventTrigger("FormChange");
            
            //关掉紫点
            OnPointerClick();

            //切换成专业的形态后 记录当前展示的Towerdata 保证点击的时候 更新到这里 不然点击teleport和point 会展示泰坦炮台
            LocalTowerThing.UpdateCurrentShowTowerDataName(localTowerData.towerName);
        }
        /// <summary>
        /// Clears the stored new-form tag for this index, then redraws the tag from the record.
        /// Index 0 has no tag, so nothing happens for it.
        /// </summary>
        private void OnPointerClick()
        {
            switch (index)
            {
                case 1:LocalTowerDataDic.NewForm_1_TagChecked(localTowerData.towerName);
                    newTag.Enable( localTowerData.showNewForm1Tag);
                    break;
                case 2:LocalTowerDataDic.NewForm_2_TagChecked(localTowerData.towerName);
                    newTag.Enable(localTowerData.showNewForm2Tag);
                    break;
                case 3:LocalTowerDataDic.NewForm_3_TagChecked(localTowerData.towerName);
                    newTag.Enable(localTowerData.showNewForm3Tag);
                    break;
            }
        }
        
        
        
        
    }
}
