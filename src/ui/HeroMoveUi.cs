/*
 * Drives the on-screen slot for the hero's move skill: it mirrors the skill's cooldown events in a
 * TimeCountDown, shows a hover tooltip, and forwards clicks to the skill. Using the skill also
 * stops hero movement until the completion event allows it again.
 */
using DG.Tweening;
using hero;
using plug;
using skill;
using so;
using UnityEngine;
using UnityEngine.UI;
using tool;
using data;
using other;
namespace ui
{
    public class HeroMoveUi
    {
        Vector2 offset = new Vector2(0, 60);
        TimeCountDown timeCount;
        Hero_SkillAction skill;
        RectTransform selectOutline;
        UiEvent clickBtn;
        Image skillIcon;
        Image bg;
        Transform transform;
        string moveNameKey = "Name_Skill_Hero_Move";
        string moveDescriptionKey = "Description_Skill_Hero_Move";
        Color red = new Color(1, 0.6f, 0.6f, 1);
        /// <summary>
        /// Subscribes to the skill's use, update and completion events and installs CantUseSKill as
        /// the skill's rejection callback.
        /// </summary>
        public HeroMoveUi(Transform trans,Hero_SkillAction skill) 
        {
            this.skill = skill;
            timeCount = trans.GetComponent<TimeCountDown>();
            timeCount.Init();
            skill.skill.HeroSkillUiUse.AddListener(SkillUse);
            skill.skill.HeroOnSkillUiUpdate.AddListener(SkillUpdate);
            skill.skill.HeroOnSkillUiComplete.AddListener(SkillComplete);
            skill.cantUse= CantUseSKill;
            transform=trans;
            bg = trans.Find("Outline").GetComponent<Image>();
            skillIcon = trans.Find("Icon").GetComponent<Image>();
            selectOutline = trans.Find("SelectOutline").GetComponent<RectTransform>();
            clickBtn= trans.Find("ClickBtn").GetComponent<UiEvent>();
            clickBtn.enterAction = EnterBtn;
            clickBtn.clickAction = ClickBtn;
            clickBtn.exitAction = ExitBtn;
        }

        #region UI事件
        void EnterBtn() 
        {
            selectOutline.gameObject.SetActive(true);
            // For Hero_Fairy only the outline appears with no description tooltip, and ExitBtn
            // skips hiding it to match.
            if (BaseHero.Hero is Hero_Fairy) 
            {
                return; 
            }
            PinTextMeshPro.Instance.NormalEnterByKey(moveDescriptionKey, selectOutline,offset);
        }
        void ClickBtn()
        {
            // Clicks are ignored while the skill input action is disabled.
            if (HeroSkill_InputAction.Instance.enable) 
            { 
                skill.TryUseSkill();
            }
        }
        void ExitBtn()
        {
            selectOutline.gameObject.SetActive(false);
            if (BaseHero.Hero is Hero_Fairy)
            {
                return;
            }
            PinTextMeshPro.Instance.Hide();
        }
        #endregion

        #region 回调
        /// <summary>
        /// Starts the cooldown display, blocks hero movement and grays the icon; SkillComplete
        /// undoes all three.
        /// </summary>
        void SkillUse(HeroSkill skill)
        {
            timeCount.EnterCd(skill.CdValue);
            BaseHero.Hero.HeroMoveable.SetHeroCanMove(false);
            skillIcon.material = MaterialManager.Instance[VisualState.Gray];

        }
        void SkillUpdate(HeroSkill skill)
        {
            timeCount.OnCd(skill.leftTime, skill.CdValue);
        }
        void SkillComplete(HeroSkill skill)
        {
            // A Hero_Soldier that still cannot move keeps the cooldown display, gray icon and
            // blocked movement unchanged.
            if (BaseHero.Hero is Hero_Soldier &&! BaseHero.Hero.heroCanMove) 
            {
                return;
            }
            timeCount.QuitCd(skill.CdValue);
            BaseHero.Hero.HeroMoveable.SetHeroCanMove(true);
            skillIcon.material = MaterialManager.Instance[VisualState.Default];
        }
        #endregion

        public void SetSkillIconEnable(bool isEnable) 
        {
            skillIcon.material = isEnable ? MaterialManager.Instance[VisualState.Default] : MaterialManager.Instance[VisualState.Gray];
        }

        /// <summary>
        /// Feedback for a rejected use: tints icon and frame red, shakes the slot for 0.3 seconds
        /// with strength 5, restores white when the shake ends and plays the in-cooldown sound;
        /// nothing happens while the hero is inactive.
        /// </summary>
        void CantUseSKill()
        {
            if (!BaseHero.Hero.IsActive) return;
            skillIcon.color = red;
            bg.color = red;
            transform.DOShakePosition(0.3f, 5f).onComplete += () =>
             {
                 skillIcon.color = Color.white;
                 bg.color = Color.white;
             };
            BaseHero_Audio.BaseHeroAudio.HeroSkillInCdFx.PlayClip();
        }
    }
}
