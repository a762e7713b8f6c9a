using System.Collections.Generic;
using data;
using game;
using so;
using TMPro;
using Translator;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// The hero choice. One cell for every hero ResourcesDataManager loads, cloned from the
    /// template "HeroList/HeroCell" and named after the hero; clicking a cell makes that hero the
    /// slot's chosen one, the hero a level loads, and saves the slot's hero record. "Detail" shows
    /// the chosen hero and its three skills ("Skill_1" to "Skill_3") with their saved levels.
    /// </summary>
    public class HomeUi_HeroPanel : SingletonPanel<HomeUi_HeroPanel>
    {
        private readonly List<HeroCell> heroCells = new List<HeroCell>();
        private readonly HeroSkillCell[] skillCells = new HeroSkillCell[3];
        private readonly Image icon;
        private readonly TranslatorTextMeshPro nameText;
        private readonly TranslatorTextMeshPro descriptionText;

        public static HomeUi_HeroPanel Load()
        {
            return Create(RefrenceSO.Instance.HomeUi_HeroPanelObj);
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

        public HomeUi_HeroPanel(Transform trans) : base(trans)
        {
            trans.Find("CloseBtn").GetComponent<ClickUpDownButton>().clickAction = Hide;

            Transform heroList = trans.Find("HeroList");
            Transform cellOri = heroList.Find("HeroCell");
            foreach (string heroName in ResourcesDataManager.GetAllHero())
            {
                Transform cellTrans = Object.Instantiate(cellOri, heroList);
                cellTrans.name = heroName;
                heroCells.Add(new HeroCell(cellTrans, heroName));
            }
            // The template only gives the cells their shape.
            cellOri.gameObject.SetActive(false);

            Transform detail = trans.Find("Detail");
            icon = detail.Find("Icon").GetComponent<Image>();
            nameText = detail.Find("Name").GetComponent<TranslatorTextMeshPro>();
            descriptionText = detail.Find("Description").GetComponent<TranslatorTextMeshPro>();
            for (int i = 0; i < skillCells.Length; i++)
            {
                skillCells[i] = new HeroSkillCell(detail.Find("Skill_" + (i + 1)));
            }
        }

        protected override void OnShowAction()
        {
            UpdateChooseHero();
        }

        /// <summary>
        /// The choice is saved at once, so a level loaded from now on brings this hero.
        /// </summary>
        private void ChooseHero(string heroName)
        {
            DataManager.Instance.LocalSaveHeroDataDicHandler.Data.curChooseHeroName = heroName;
            DataManager.Instance.LocalSaveHeroDataDicHandler.SaveData();
            UpdateChooseHero();
        }

        private void UpdateChooseHero()
        {
            HeroData heroData = LocalHeroDataDic.curChooseHeroData;
            foreach (HeroCell heroCell in heroCells)
            {
                heroCell.SetChoose(heroCell.heroName == heroData.Name);
            }

            icon.sprite = heroData.Icon;
            nameText.SetByKey(heroData.Parameter.NameKey);
            descriptionText.SetByKey(heroData.Parameter.DescriptionKey);
            for (int i = 0; i < skillCells.Length; i++)
            {
                skillCells[i].SetSkill(heroData, i);
            }
        }

        /// <summary>
        /// A hero's portrait; "Choose" shows on the chosen hero's cell.
        /// </summary>
        private class HeroCell
        {
            public readonly string heroName;
            private readonly GameObject chooseObj;

            public HeroCell(Transform transform, string heroName)
            {
                this.heroName = heroName;
                transform.Find("Icon").GetComponent<Image>().sprite = ResourcesDataManager.GetHeroData(heroName).Icon;
                chooseObj = transform.Find("Choose").gameObject;
                transform.GetComponent<ClickUpDownButton>().clickAction = () => { Instance.ChooseHero(heroName); };
            }

            public void SetChoose(bool isChoose)
            {
                chooseObj.SetActive(isChoose);
            }
        }

        /// <summary>
        /// One of the hero's skills: its icon and saved level (0 is not bought); hovering shows its
        /// name and description. Skill index i is the skill data "Skill_{hero name}_{i + 1}", the
        /// name the hero's skill finds its data by.
        /// </summary>
        private class HeroSkillCell
        {
            private readonly Image icon;
            private readonly TextMeshProUGUI levelText;
            private readonly UiEvent uiEvent;
            private SkillData skillData;

            public HeroSkillCell(Transform transform)
            {
                icon = transform.Find("Icon").GetComponent<Image>();
                levelText = transform.Find("Level").GetComponent<TextMeshProUGUI>();
                uiEvent = transform.GetComponent<UiEvent>();
                uiEvent.enterAction = Enter;
                uiEvent.exitAction = Exit;
            }

            public void SetSkill(HeroData heroData, int index)
            {
                skillData = ResourcesDataManager.Instance.GetSkillData($"Skill_{heroData.Name}_{index + 1}");
                icon.sprite = skillData.icon;
                levelText.text = heroData.skill_Level[index].ToString();
            }

            private void Enter()
            {
                PinTextMeshPro.Instance.NormalEnterByKey(skillData.SkillParameter.NameKey, skillData.SkillParameter.DescriptionKey, uiEvent.rectTransform, new Vector2(0, 90));
            }

            private void Exit()
            {
                PinTextMeshPro.Instance.Hide();
            }
        }
    }
}
