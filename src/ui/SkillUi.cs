/*
 * Drives one hero skill slot in the skill bar: it shows the icon, bound key, charge, price, level
 * and point indicators, and mirrors the skill's cooldown events in a TimeCountDown. Hover shows a
 * tooltip built from the skill's Parameter, clicks go to TryUseSkill, and a rejected use tints and
 * shakes the slot. The price, level, count and point panels are switched on only by their setter
 * and init methods.
 */
using data;
using Translator;
using DG.Tweening;
using hero;
using plug;
using skill;
using so;
using UnityEngine;
using UnityEngine.UI;
using tool;
using UnityEngine.Events;
using TMPro;
using other;
using game.manager;
namespace ui
{
    /// <summary>
    /// 单个技能
    /// </summary>
    public class SkillUi
    {
        public SkillUi(RectTransform trans,Hero_SkillAction skill)
        {

            transform = trans;
            bg=trans.GetComponent<Image>();
            skillIcon = trans.Find("SkillIcon").GetComponent<Image>();
            skillIcon.sprite=skill.skill.skillData.icon;
            timeCount = trans.GetComponent<TimeCountDown>();
            timeCount.Init();
            var keyBg=  trans.Find("KeyBg");
            keyText = keyBg.GetComponentInChildren<TextMeshProUGUI>();
            selectOutline = trans.Find("SelectOutline").GetComponent<RectTransform>();
            chargeGameObject= trans.Find("Charge").gameObject;
            chargeActive = chargeGameObject.transform.Find("Active").gameObject;
            clickBtn=trans.Find("ClickBtn").GetComponent<UiEvent>();
            countText = trans.Find("CountText").GetComponent<TextMeshProUGUI>();
            pricePanel = trans.Find("PricePanel").GetComponent<RectTransform>();
            levelPanel = trans.Find("LevelPanel").GetComponent<RectTransform>();
            // The key hint is hidden for skills with TriggerType.Auto.
            keyBg.gameObject.SetActive(!(skill.skill.skillData.triggerType == TriggerType.Auto));
            this.skill = skill;
            skill.skill.OnSkillChargeTimesChange.AddListener(SkillChargeTimesChange);
            skill.skill.HeroSkillUiUse.AddListener(SkillUse);
            skill.skill.HeroOnSkillUiUpdate.AddListener(SkillUpdate);
            skill.skill.HeroOnSkillUiComplete.AddListener(SkillComplete);
            skill.cantUse = CantUseSKill;
            // The key label is read once for the control scheme active at construction and is not
            // refreshed here if the scheme changes.
            string bind = skill.Skill_Press.GetBind(InputManager.Instance.currentControlScheme);
            keyText.text = bind;
            // The charge indicator exists only for skills that can hold more than one charge; its
            // Active child is lit while more than one charge is stored.
            chargeGameObject.SetActive(skill.skill.MaxChargeTimes > 1);
            clickBtn.enterAction = EnterBtn;
            clickBtn.clickAction = ClickBtn;
            clickBtn.exitAction = ExitBtn;
            // Stored so the slot can be put back after the shake in CantUseSKill moves it.
            oriPos = trans.anchoredPosition;
        }

        public void ChangeSkillIcon(Sprite sprite)
        {
            skillIcon.sprite = sprite;
        }

        public void SetPowerLevel(int level) 
        {
            countText.gameObject.SetActive(true);
            countText.text = level.ToString();
        }

        public void SetPrice(int price) 
        {
            pricePanel.gameObject.SetActive(true);
            pricePanel.GetComponentInChildren<TextMeshProUGUI>().text = price.ToString();
        }

        /// <summary>
        /// Shows only the child whose index equals level and the Max marker at the last index, e.g.
        /// with four children level 3 shows the fourth child and Max.
        /// </summary>
        public void SetLevel(int level) 
        {
            levelPanel.gameObject.SetActive(true);
            for (int i = 0; i < levelPanel.childCount; i++)
            {
                levelPanel.GetChild(i).gameObject.SetActive(i == level);
            }
            pricePanel.Find("Max").gameObject.SetActive(level == levelPanel.childCount - 1);

        }

        /// <summary>
        /// Picks the five-point layout when Max exceeds 3, else the three-point one; it must run
        /// before UpdateJiYiPointPanel, which reads the chosen panel.
        /// </summary>
        public void InitJiYiPointPanel(int Max) 
        {
            var panel = transform.Find("JiYiPointPanel");
            panel.gameObject.SetActive(true);
            if (Max > 3)
            {
                JiYiPointPanel = panel.Find("Max_5").GetComponent<RectTransform>();
                JiYiPointPanel.gameObject.SetActive(true);
                
            }
            else 
            {
                JiYiPointPanel = panel.Find("Max_3").GetComponent<RectTransform>();
                JiYiPointPanel.gameObject.SetActive(true);
                
            }
        }

        public void UpdateJiYiPointPanel(int point) 
        {
            // Lights the first point children, e.g. point 2 lights children 0 and 1.
            for (int i = 0; i < JiYiPointPanel.childCount; i++)
            {
                JiYiPointPanel.GetChild(i).gameObject.SetActive(point > i);
            }
        }

        #region ui事件
        void EnterBtn()
        {
            selectOutline.gameObject.SetActive(true);
            PinTextMeshPro.Instance.NormalEnterByKey(skill.skill.Parameter, selectOutline,offset);
        }
        void ClickBtn()
        {
            if (HeroSkill_InputAction.Instance.enable)
            {
               skill.TryUseSkill();
            }
        }
        void ExitBtn()
        {
            selectOutline.gameObject.SetActive(false);
            PinTextMeshPro.Instance.Hide();
        }
        void CantUseSKill()
        {
            if (!BaseHero.Hero.IsActive) return;
            skillIcon.color = red;
            bg.color = red;
            transform.DOShakePosition(0.3f, 5f).onComplete += () =>
            {
                skillIcon.color = Color.white;
                bg.color = Color.white;
                // Resets the anchored position so the shake leaves no residual offset.
                transform.anchoredPosition = oriPos;
            };
            BaseHero_Audio.BaseHeroAudio.HeroSkillInCdFx.PlayClip();
        }
        #endregion

        #region 回调
        void SkillChargeTimesChange(HeroSkill skill)
        {
            chargeActive.SetActive(skill.CurrentChargeTimes > 1);
        }
        void SkillUse(HeroSkill skill)
        {
            timeCount.EnterCd(skill.CdValue);
            // Calling OnCd right after EnterCd draws the remaining time at once instead of waiting
            // for the first update event.
            timeCount.OnCd(skill.leftTime, skill.CdValue);
            skillIcon.material = MaterialManager.Instance[VisualState.Gray];
            
        }
        void SkillUpdate(HeroSkill skill)
        {
            timeCount.OnCd(skill.leftTime, skill.CdValue);
        }
        void SkillComplete(HeroSkill skill) 
        {
            timeCount.QuitCd(skill.CdValue);
            // For Hero_Asuka, every skill but Skill_Hero_Asuka_3 hands off to
            // hero_Asuka.CheckCoinEnough and returns without restoring the default material.
            if (BaseHero.Hero is Hero_Asuka hero_Asuka && !(skill is Skill_Hero_Asuka_3))
            {
                hero_Asuka.CheckCoinEnough();
                return;
            }
            skillIcon.material = MaterialManager.Instance[VisualState.Default];
        }
        #endregion

        /// <summary>
        /// Swaps only the icon material and does not touch the skill or its cooldown display.
        /// </summary>
        public void EnableSkill(bool enable)
        {
            skillIcon.material =enable ? MaterialManager.Instance[VisualState.Default] : MaterialManager.Instance[VisualState.Gray];
        }
        Vector2 offset = new Vector2(0, 50);
        Vector3 oriPos;
        Color red = new Color(1, 0.6f, 0.6f, 1);
        TimeCountDown timeCount;
        Hero_SkillAction skill;
        TextMeshProUGUI keyText;
        TextMeshProUGUI countText;
        RectTransform selectOutline;
        GameObject chargeGameObject;
        GameObject chargeActive;
        UiEvent clickBtn;
        Image skillIcon;
        Image bg;
        RectTransform transform;
        RectTransform pricePanel;
        RectTransform levelPanel;
        RectTransform JiYiPointPanel;
    }
}
