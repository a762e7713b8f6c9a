/*
 * Runs the hero HUD: a portrait with an icon, a move-key marker and a panel of skill cooldown
 * slots. The skill panel starts 100 units below at y -100 and slides between that and its original
 * spot. AddSkill turns on existing child slots and wraps them in SkillUi, while SetHeroMoveUi
 * builds the HeroMoveUi that HeroResume needs. PanelHide and PanelShow move the portrait by 200
 * units and slide the skill panel.
 */
using System.Collections.Generic;
using DG.Tweening;
using data;
using hero;
using other;
using skill;
using so;
using Translator;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class GameUi_HeroSkill_Panel : SingletonPanel<GameUi_HeroSkill_Panel>
    {
        public override LayerType TargetLayerType => LayerType.StaticUi;
        Vector3 offset => new Vector3(0, 200);
        Vector2 oriOffSet;
        Vector2 hidePos;
        public HeroData heroData;
        readonly RectTransform hero;
        readonly List<SkillUi> skillList;
        readonly RectTransform skillPanel;
        GameObject skillOri;
        Image heroIcon;
        GameObject defaultIconObj;
        GameObject showAnimObj;
        Image heroBackground;
        public HeroMoveUi moveUi;
        GameObject moveKeyBg;
        Vector3 oriTitlePos;
        public static GameUi_HeroSkill_Panel Load() => Create(SingletonSo<RefrenceSO>.Instance.HeroSkillUiObj);

        public GameUi_HeroSkill_Panel(Transform trans) : base(trans)
        {
            hero = trans.Find("Hero").GetComponent<RectTransform>();
            heroIcon = hero.Find("Icon").GetComponent<Image>();
            defaultIconObj = hero.Find("DefaultIcon").gameObject;
            showAnimObj = hero.Find("ShowAnim").gameObject;
            moveKeyBg = hero.Find("KeyBg").gameObject;

            skillPanel = trans.Find("SkillCdPanel").GetComponent<RectTransform>();
            skillOri = trans.Find("SkillOri").gameObject;
            skillList = new List<SkillUi>();

            // Keeps the panel's original position as its shown position; the hidden one keeps x
            // but moves y to -100, and the panel starts there.
            oriOffSet = skillPanel.anchoredPosition;
            hidePos = new Vector2(oriOffSet.x, -100);
            skillPanel.anchoredPosition = hidePos;

            oriTitlePos = hero.anchoredPosition;
        }

        public void SetHeroMoveUi(Hero_SkillAction skill)
        {
            moveUi = new HeroMoveUi(transform.Find("Hero"), skill);
        }

        public void SetHero(HeroData data)
        {
            heroData = data;
            heroIcon.sprite = data.Icon;
        }
        /// <summary>
        /// Reuses the slot at child index of SkillCdPanel. GetSkillUi reads the list in call order,
        /// so the indexes match only when skills are added as 0, 1, 2 and so on.
        /// </summary>
        public void AddSkill(int index, Hero_SkillAction skill)
        {
            var newObj = skillPanel.GetChild(index).gameObject;
            newObj.gameObject.SetActive(true);
            RectTransform skillObj = newObj.GetComponent<RectTransform>();
            skillList.Add(new SkillUi(skillObj, skill));
        }

        public SkillUi GetSkillUi(int index)
        {
            return skillList[index];
        }

        /// <summary>
        /// Picks one of four quarter-turn rotations, then mirrors the icon horizontally when
        /// Extend.RandomBy100Percent(50) returns false.
        /// </summary>
        public void RandomRotaIcon()
        {
            switch (Random.Range(0, 4))
            {
                case 0:
                    heroIcon.rectTransform.rotation = Quaternion.Euler(0, 0, 0);
                    break;
                case 1:
                    heroIcon.rectTransform.rotation = Quaternion.Euler(0, 0, 90);
                    break;
                case 2:
                    heroIcon.rectTransform.rotation = Quaternion.Euler(0, 0, 180);
                    break;
                case 3:
                    heroIcon.rectTransform.rotation = Quaternion.Euler(0, 0, 270);
                    break;
            }
            heroIcon.rectTransform.localScale = new Vector3(Extend.RandomBy100Percent(50) ? 1 : -1, 1, 1);
        }

        /// <summary>
        /// Showing the move key also removes the Root state from the current hero, and hiding it
        /// adds Root again.
        /// </summary>
        public void MoveSkillIconShow(bool isShow)
        {
            moveKeyBg.SetActive(isShow);
            if (isShow)
                BaseHero.Hero.StatusContainer.RemoveAbnormal(StateType.Root);
            else
                BaseHero.Hero.StatusContainer.AddAbnormal(StateType.Root);
        }

        /// <summary>
        /// Needs moveUi, so SetHeroMoveUi must have run first; it slides the skill panel and turns
        /// the move skill icon on or off together.
        /// </summary>
        public void HeroResume(bool isShow)
        {
            if (isShow)
            {
                SkillPanelShow(0.5f);
            }
            else
            {
                SkillPanelHide(0.5f);
            }
            moveUi.SetSkillIconEnable(isShow);
        }

        public void SkillPanelMove(bool isShow)
        {
            if (isShow)
            {
                SkillPanelShow(0.5f);
            }
            else
            {
                SkillPanelHide(0.5f);
            }
        }

        void SkillPanelShow(float time)
        {
            skillPanel.DOAnchorPos(oriOffSet, time);
        }

        public void SkillPanelHide(float time)
        {
            skillPanel.DOAnchorPos(hidePos, time);
        }
        /// <summary>
        /// Moves the portrait 200 below its starting y and slides the skill panel to its hidden
        /// spot.
        /// </summary>
        public void PanelHide()
        {
            hero.DOAnchorPosY(oriTitlePos.y - offset.y, 0.5f);
            SkillPanelHide(0.5f);
        }
        public void PanelShow()
        {
            // The portrait waits below the screen at its original y; showing raises it 200 above
            // that, into sight, and PanelHide drops it 200 below.
            hero.DOAnchorPosY(oriTitlePos.y + offset.y, 0.5f);
            // Only a Hero_Fairy gets the skill panel slid back into view here.
            if (BaseHero.Hero is Hero_Fairy)
            {
                SkillPanelMove(true);
            }
        }
    }
}
