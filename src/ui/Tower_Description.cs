/*
 * Fills the tower description panel for LocalTowerThing.currentShowTowerData, redrawing on both
 * "UpdateCurrentShowTowerDataName" and "FormChange". Basic towers get their name and description
 * from translation keys, with no form text. Other towers get a name with the current form
 * appended, the form's own description and the plain description. The ability section then shows
 * either the soldier trio or the attack trio of level bars; the attack trio also shows a physical
 * or magic icon.
 */
using data;
using plug;
using so;
using UnityEngine;

namespace ui
{
    public class Tower_Description
    {
        private Translator.TranslatorTextMeshPro nameText;
        private Translator.TranslatorTextMeshPro descriptionText;
        private Translator.TranslatorTextMeshPro formDescriptionText;
        private GameObject physicalIcon;
        private GameObject magicIcon;

        private Ability atk;
        private Ability atkSpeed;
        private Ability atkRange;

        private Ability soldier_Atk;
        private Ability soldier_Def;

        private Ability soldier_SpawnSpeed;
        
        public GameObject obj;
        public Tower_Description(Transform transform)
        {
            nameText = transform.Find("Name").GetComponent<Translator.TranslatorTextMeshPro>();
            descriptionText = transform.Find("Description").GetComponent<Translator.TranslatorTextMeshPro>();
            formDescriptionText = transform.Find("FormDescription").GetComponent<Translator.TranslatorTextMeshPro>();
            obj = transform.gameObject;
            physicalIcon = transform.Find("AtkPanel").Find("Phy_Icon").gameObject;
            magicIcon = transform.Find("AtkPanel").Find("Mag_Icon").gameObject;
            
            // Both events lead to the same full redraw, so a form switch refreshes the name, texts
            // and abilities alike.
            BaseEvent<EventCenter>.Instance.AddListener("UpdateCurrentShowTowerDataName", UpdateTowerData);
            BaseEvent<EventCenter>.Instance.AddListener("FormChange", UpdateTowerData);
            atk = new Ability(transform.Find("AtkPanel").Find("Light"));
            atkSpeed = new Ability(transform.Find("AtkSpeedPanel").Find("Light"));
            atkRange = new Ability(transform.Find("AtkRangePanel").Find("Light"));
            soldier_Atk = new Ability(transform.Find("Soldier_AtkPanel").Find("Light"));
            soldier_Def = new Ability(transform.Find("Soldier_DefPanel").Find("Light"));
            soldier_SpawnSpeed = new Ability(transform.Find("Soldier_SpawnSpeedPanel").Find("Light"));
        }

        /// <summary>
        /// Dispatches on the runtime type of the shown tower. Basic_TowerData and its subclasses
        /// take the basic path; everything else takes the form-aware path.
        /// </summary>
        private void UpdateTowerData()
        {
            TowerData towerData = LocalTowerThing.currentShowTowerData;
            if (towerData is Basic_TowerData) 
            {
                UpdateBasicTowerData(towerData);
            }
            else
            {
                UpdateSpecificTowerData(towerData);
            }
        }

        private void UpdateBasicTowerData(TowerData towerData)
        {
            obj.SetActive(true);
            formDescriptionText.gameObject.SetActive(false);
            nameText.SetByKey(towerData.Parameter.NameKey);
            descriptionText.SetByKey(towerData.Parameter.DescriptionKey);
            UpdateAblilityLevel(towerData);
        }
        
        private void UpdateSpecificTowerData(TowerData towerData)
        {
            obj.SetActive(true);
            formDescriptionText.gameObject.SetActive(true);
            // The form index picks translation keys by suffix. With NameKey "K", DescriptionKey
            // "D" and towerFormType 2, the lookups are "K_Form_2" and "D_Form_2".
            int formType = LocalTowerThing.currentShowLocalTowerData.towerFormType;
            string towerName = Translator.TranslateTerm_So.GetTermTrans(towerData.Parameter.NameKey);
            string form = Translator.TranslateTerm_So.GetTermTrans($"{towerData.Parameter.NameKey}_Form_{formType}");
            string formDescription = Translator.TranslateTerm_So.GetTermTrans($"{towerData.Parameter.DescriptionKey}_Form_{formType}");
            // The tower name is followed by the form name in smaller, tinted italics. SetText is
            // used here rather than SetByKey because the string mixes two translations with
            // rich-text tags.
            string nameStr = $"{towerName}   <color=#62E2FF><size=80%><i> {form} </i></size></color>";
            string descriptionStr = $"<color=#62E2FF><i>{formDescription}</i></color>";
            // The plain description still comes from its key. The form text goes into
            // formDescriptionText, which is hidden for basic towers.
            descriptionText.SetByKey(towerData.Parameter.DescriptionKey);
            nameText.SetText(nameStr);
            formDescriptionText.SetText(descriptionStr);
            UpdateAblilityLevel(towerData);
        }
        
        

        /// <summary>
        /// The three levels from GetTowerAtkLevel fill whichever trio is shown. AtkLevel,
        /// AtkSpeedLevel and RangeLevel go, in that order, either to the attack, speed and range
        /// bars or to the soldier attack, defence and spawn-speed bars.
        /// </summary>
        private void UpdateAblilityLevel(TowerData towerData)
        {
            DamagerParameter damagerParameter = towerData.Parameter.damagerParameter;
            TowerAtkLevel a = towerData.GetTowerAtkLevel();
            // Each branch turns on its own three panels and turns off the other three, so
            // switching between soldier and attack towers leaves no stale bars.
            if (towerData.isSoldier) 
            {
                soldier_Atk.SetAblilityLevel(a.AtkLevel);
                soldier_Def.SetAblilityLevel(a.AtkSpeedLevel);
                soldier_SpawnSpeed.SetAblilityLevel(a.RangeLevel);
                soldier_Atk.parent.SetActive(true);
                soldier_Def.parent.SetActive(true);
                soldier_SpawnSpeed.parent.SetActive(true);
                atk.parent.SetActive(false);
                atkSpeed.parent.SetActive(false);
                atkRange.parent.SetActive(false);
            }
            else 
            {
                // Exactly one of the two damage icons is visible, chosen by IsMagic.
                physicalIcon.SetActive(!damagerParameter.IsMagic);
                magicIcon.SetActive(damagerParameter.IsMagic);
                atk.SetAblilityLevel(a.AtkLevel);
                atkSpeed.SetAblilityLevel(a.AtkSpeedLevel);
                atkRange.SetAblilityLevel(a.RangeLevel);
                atk.parent.SetActive(true);
                atkSpeed.parent.SetActive(true);
                atkRange.parent.SetActive(true);
                soldier_Atk.parent.SetActive(false);
                soldier_Def.parent.SetActive(false);
                soldier_SpawnSpeed.parent.SetActive(false); 
            } 
        }

        public void RemoveListener()
        {
            BaseEvent<EventCenter>.Instance.RemoveListener("UpdateCurrentShowTowerDataName", UpdateTowerData);
            BaseEvent<EventCenter>.Instance.RemoveListener("FormChange", UpdateTowerData);
        }
    }
}
