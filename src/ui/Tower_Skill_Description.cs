/*
 * Shows the skill icon of the currently shown tower, plus a hover tip with its skill text, only
 * for towers that are not basic towers. The whole object starts hidden, and OnShow hides it again.
 * The "UpdateCurrentShowTowerDataName" listener then caches the shown TowerData, sets the icon and
 * shows the object for non-basic towers.
 */
using data;
using so;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class Tower_Skill_Description
    {
        private TowerData towerData;

        private Translator.TranslatorTextMeshPro nameText;
        private Translator.TranslatorTextMeshPro descriptionText;
        private Image icon;
        private ImageOutline imageClickable;
        public GameObject obj;
        private GameObject skillDetail;
        private GameObject mask;
        public Tower_Skill_Description(Transform transform)
        {
            obj = transform.gameObject;
            icon = transform.Find("Icon").GetComponent<Image>();
            skillDetail =  transform.Find("Tower_Skill_Detail").gameObject;
            mask = transform.Find("Mask").gameObject;
            // The mask and the detail sub-panel are hidden here and in OnShow; nothing else in
            // this class turns them back on.
            mask.SetActive(false);
            nameText = skillDetail.transform.Find("Name").GetComponent<Translator.TranslatorTextMeshPro>();
            descriptionText = skillDetail.transform.Find("Description").GetComponent<Translator.TranslatorTextMeshPro>();
            BaseEvent<EventCenter>.Instance.AddListener("UpdateCurrentShowTowerDataName", UpdateTowerData); 
            // The icon stays disabled until the first update sets a sprite.
            icon.enabled = false;
            imageClickable = transform.GetComponent<ImageOutline>();
            imageClickable.enterAction += EnterBtn;
            imageClickable.exitAction += ExitBtn;
            skillDetail.SetActive(false);
            obj.SetActive(false);
        }

        public void OnShow()
        {
            mask.SetActive(false);
            skillDetail.SetActive(false);
            obj.SetActive(false);
        }

        private void UpdateTowerData()
        {
            towerData = LocalTowerThing.currentShowTowerData;
            icon.enabled = true;
            obj.SetActive(towerData is not Basic_TowerData);
            icon.sprite = towerData.TowerSkillIcon;
        }
        
        private void EnterBtn()
        {
            // Basic towers show no tip. The text comes from the tower's SkillKey and is anchored
            // to the icon with no offset.
            if (!(towerData is Basic_TowerData))
            {
                PinTextMeshPro.Instance.LeftUpByKey(towerData.Parameter.SkillKey,icon.rectTransform,new Vector2(0,0));
            }
        }
        
        private void ExitBtn()
        {
            PinTextMeshPro.Instance.Hide();
        }

        public void RemoveListener()
        {
            BaseEvent<EventCenter>.Instance.RemoveListener("UpdateCurrentShowTowerDataName", UpdateTowerData);
        }
    }
}
