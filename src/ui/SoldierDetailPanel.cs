/*
 * Fills a detail panel for one selected soldier with its icon, name, melee attack range, hit-point
 * bar and both defence levels, and keeps these current while the soldier stays selected. SeDetail
 * calls HideDetail to leave the previous soldier's events, then subscribes to the new soldier's
 * defence, attack, hit-point and before-die events and draws every field once. The update methods
 * read detail, so they rely on one being set, which HideDetail undoes by clearing it.
 */
using data;
using other;
using plug;
using TMPro;
using Translator;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    internal class SoldierDetailPanel : BasePanel
    {
        readonly Image iconImage;
        readonly TranslatorTextMeshPro nameText;
        RectTransform namePanel;
        readonly Image hpImage;
        readonly TextMeshProUGUI hpText;
        Transform AtkPanel;
        readonly TextMeshProUGUI atkText;

        readonly Ability defAbility;
        readonly Ability mDefAbility;
        private DefPopUiEvent defPopUiEvent;
        private DefPopUiEvent mDefPopUiEvent;

        /// <summary>
        /// Null while no soldier is shown; HideDetail clears it.
        /// </summary>
        public SoldierDetail detail;

        public SoldierDetailPanel(Transform trans) : base(trans)
        {
            namePanel = trans.Find("NamePanel").GetComponent<RectTransform>();
            iconImage = trans.Find("IconPanel/Image").GetComponent<Image>();
            nameText = trans.Find("NamePanel/Text").GetComponent<TranslatorTextMeshPro>();
            AtkPanel = trans.Find("AtkPanel").transform;
            atkText = AtkPanel.Find("Text").GetComponentInChildren<TextMeshProUGUI>();

            hpImage = trans.Find("HpPanel").Find("Progress").GetComponent<Image>();
            hpText = trans.Find("HpPanel").Find("Text").GetComponent<TextMeshProUGUI>();

            defAbility = new Ability(trans.Find("DefPanel").Find("Light"));
            mDefAbility = new Ability(trans.Find("MDefPanel").Find("Light"));

            defPopUiEvent = trans.Find("DefPanel").Find("Pop").GetComponent<DefPopUiEvent>();
            mDefPopUiEvent = trans.Find("MDefPanel").Find("Pop").GetComponent<DefPopUiEvent>();
        }


        public void SeDetail(SoldierDetail detail)
        {
            // Runs first because it reads the old detail to unsubscribe from that soldier.
            HideDetail();
            this.detail = detail;

            // HideDetail removes the before-die listener along with the others, so reselecting the
            // same soldier does not stack it.
            detail.Soldier.soldierDamageable.AddBeforeDieEvent(BeforeDie);
            // Each subscription here has a matching removal in HideDetail.
            detail.Soldier.soldierDamageable.AddUpdateHpBarEvent(HpBarUpdate);
            detail.Soldier.soldierDamageable.pDef.valueChange.AddListener(UpdatePDef);
            detail.Soldier.soldierDamageable.mDef.valueChange.AddListener(UpdateMDef);
            detail.Soldier.meleeDamager.normalCauseDamager.Atk.valueChange.AddListener(UpdateAtk);
            var curHp = detail.curHp;
            var maxHp = detail.maxHp;
            iconImage.sprite = detail.icon;
            SetNamePanelSize();

            // Exactly one of the magic or physical attack icons is shown.
            AtkPanel.Find("Mag_Icon").gameObject.SetActive(detail.causeDamager.isMagicAttack);
            AtkPanel.Find("Phy_Icon").gameObject.SetActive(!detail.causeDamager.isMagicAttack);

            // Initial draw; value-change events call the same methods later.
            UpdateAtk();
            UpdatePDef();
            UpdateMDef();

            UpdateHpBar(curHp, maxHp);
        }

        void SetNamePanelSize()
        {
            // Text width becomes its preferred width and the panel gets 40 more; x is half the
            // panel width plus 35, e.g. text width 200 gives a 240-wide panel at x 155.
            nameText.SetByKey(detail.NameKey);
            nameText.text.rectTransform.sizeDelta =
                new Vector2(nameText.text.preferredWidth, nameText.text.rectTransform.sizeDelta.y);
            namePanel.sizeDelta = new Vector2(nameText.text.preferredWidth + 40, namePanel.sizeDelta.y);
            namePanel.anchoredPosition =
                new Vector2(namePanel.sizeDelta.x / 2 + 35, namePanel.anchoredPosition.y);
        }

        public void HideDetail()
        {
            // Does nothing when no soldier is shown, so SeDetail can call it on first use.
            if (detail == null) return;

            detail.Soldier.soldierDamageable.pDef.valueChange.RemoveListener(UpdatePDef);
            detail.Soldier.soldierDamageable.mDef.valueChange.RemoveListener(UpdateMDef);
            detail.Soldier.meleeDamager.normalCauseDamager.Atk.valueChange.RemoveListener(UpdateAtk);
            detail.Soldier.soldierDamageable.RemoveUpdateHpBarEvent(HpBarUpdate);
            detail.Soldier.soldierDamageable.RemoveBeforeDieEvent(BeforeDie);
            detail = null;
        }

        void HpBarUpdate(DamageableHandle handle)
        {
            UpdateHpBar(handle.CurHp, handle.MaxHp);
        }

        void BeforeDie(Damageable damageable)
        {
            // Closes the shared Detail_Panel when the shown soldier is about to die.
            Detail_Panel.Instance.Hide();
        }

        void UpdateAtk()
        {
            // The range is read from the melee damager's normal attack, the same source whose Atk
            // change event SeDetail subscribes to.
            var minAtk = detail.Soldier.meleeDamager.normalCauseDamager.MinAtk;
            var maxAtk = detail.Soldier.meleeDamager.normalCauseDamager.MaxAtk;
            atkText.text = $"{minAtk}-{maxAtk}";
        }


        void UpdatePDef()
        {
            // The level from the defence value lights the ability row, and the pop-up shows the
            // final value as text.
            var level = Def.GetDefLevel(detail.Soldier.soldierDamageable.pDef.FinalValue);
            defAbility.SetAblilityLevel(level);
            defPopUiEvent.SetText(detail.Soldier.soldierDamageable.FinalPDef.ToString());
        }

        void UpdateMDef()
        {
            var level = Def.GetMDefLevel(detail.Soldier.soldierDamageable.mDef.FinalValue);
            mDefAbility.SetAblilityLevel(level);
            mDefPopUiEvent.SetText(detail.Soldier.soldierDamageable.FinalMDef.ToString());
        }

        void UpdateHpBar(int CurHp, int MaxHp)
        {
            // The cast to float makes 45 of 90 give a 0.5 fill.
            hpImage.fillAmount = (float)CurHp / MaxHp;
            hpText.text = $"{CurHp}/{MaxHp}";
        }
    }
}
