/*
 * Fills a detail panel for one selected enemy with its icon, name, attack range, hit-point bar,
 * defence levels and loss value, and keeps these in step with the enemy while it stays selected.
 * SeDetail first calls HideDetail to drop the listeners on any previous enemy. It then subscribes
 * the update methods to the enemy's attack, defence, hit-point and before-die events and draws
 * every field once. HideDetail removes those listeners and clears detail, and since the update
 * methods read detail they rely on being called only while one is set.
 */
using System;
using data;
using DG.Tweening;
using other;
using plug;
using TMPro;
using Translator;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    internal class EnemyDetailPanel : BasePanel
    {
        readonly Image iconImage;
        readonly TranslatorTextMeshPro nameText;
        RectTransform namePanel;

        readonly Image hpImage;
        readonly TextMeshProUGUI hpText;
        readonly TextMeshProUGUI atkText;
        readonly TextMeshProUGUI hitPointText;

        /// <summary>
        /// Rows of lights showing a defence level worked out by Def.
        /// </summary>
        readonly Ability defAbility;
        readonly Ability mDefAbility;

        /// <summary>
        /// Pop-ups that show the exact defence value behind each level.
        /// </summary>
        readonly DefPopUiEvent defPopUiEvent;
        readonly DefPopUiEvent mDefPopUiEvent;

        readonly Transform AtkPanel;

        EnemyDetail detail;

        public EnemyDetailPanel(Transform trans) : base(trans)
        {
            namePanel = trans.Find("NamePanel").GetComponent<RectTransform>();
            iconImage = trans.Find("IconPanel/Image").GetComponent<Image>();
            nameText = trans.Find("NamePanel/Text").GetComponent<TranslatorTextMeshPro>();

            AtkPanel = trans.Find("AtkPanel").transform;
            hpImage = trans.Find("HpPanel").Find("Progress").GetComponent<Image>();
            atkText = AtkPanel.Find("Text").GetComponentInChildren<TextMeshProUGUI>();
            hpText = trans.Find("HpPanel").Find("Text").GetComponent<TextMeshProUGUI>();
            hitPointText = trans.Find("DamagePointPanel/Text").GetComponentInChildren<TextMeshProUGUI>();

            defAbility = new Ability(trans.Find("DefPanel").Find("Light"));

            mDefAbility = new Ability(trans.Find("MDefPanel").Find("Light"));

            defPopUiEvent = trans.Find("DefPanel").Find("Pop").GetComponent<DefPopUiEvent>();
            mDefPopUiEvent = trans.Find("MDefPanel").Find("Pop").GetComponent<DefPopUiEvent>();
        }

        public void SeDetail(EnemyDetail detail)
        {
            // Must run before detail is replaced, because HideDetail reads the old detail to find
            // which events to leave.
            HideDetail();
            this.detail = detail;

            // The listeners added here have matching removals in HideDetail.
            detail.Enemy.enemyDamager.normalCauseDamager.Atk.valueChange.AddListener(UpdateAtk);

            detail.CurDamageableHandle.pDef.valueChange.AddListener(UpdatePDef);
            detail.CurDamageableHandle.mDef.valueChange.AddListener(UpdateMDef);
            detail.Enemy.enemyDamageable.AddUpdateHpBarEvent(HpBarUpdate);
            // HideDetail removes this before-die listener again, so it is held only while this
            // enemy is shown.
            detail.Enemy.enemyDamageable.AddBeforeDieEvent(BeforeDie);

            var curHp = detail.curHp;
            var maxHp = detail.maxHp;
            var lossHp = detail.parameter.lossHp;
            iconImage.sprite = detail.icon;
            SetNamePanelSize();

            // Exactly one of the magic or physical attack icons is shown.
            AtkPanel.Find("Mag_Icon").gameObject.SetActive(detail.causeDamager.isMagicAttack);
            AtkPanel.Find("Phy_Icon").gameObject.SetActive(!detail.causeDamager.isMagicAttack);
            // The loss value is written once per selection, and no listener refreshes it.
            hitPointText.text = $"{lossHp}";
            UpdateHpBar(curHp, maxHp);

            // Initial draw; after this the same methods run from the value-change events.
            UpdateAtk();
            UpdatePDef();
            UpdateMDef();
        }

        void SetNamePanelSize()
        {
            // Sets the localized name, sizes the text to its preferred width and sizes the panel
            // to that width plus 40 of padding. With a centered pivot, an x of half the width plus
            // 35 keeps the left edge at 35, e.g. text width 100 gives a 140-wide panel at x 105.
            nameText.SetByKey(detail.Enemy.NameKey);
            nameText.text.rectTransform.sizeDelta =
                new Vector2(nameText.text.preferredWidth, nameText.text.rectTransform.sizeDelta.y);
            namePanel.sizeDelta = new Vector2(nameText.text.preferredWidth + 40, namePanel.sizeDelta.y);
            namePanel.anchoredPosition =
                new Vector2(namePanel.sizeDelta.x / 2 + 35, namePanel.anchoredPosition.y);
        }

        public void HideDetail()
        {
            // Does nothing when no enemy is shown, so SeDetail can call it on first use.
            if (detail == null) return;
            detail.causeDamager.Atk.valueChange.RemoveListener(UpdateAtk);

            detail.CurDamageableHandle.pDef.valueChange.RemoveListener(UpdatePDef);
            detail.CurDamageableHandle.mDef.valueChange.RemoveListener(UpdateMDef);
            detail.Enemy.enemyDamageable.RemoveUpdateHpBarEvent(HpBarUpdate);
            detail.Enemy.enemyDamageable.RemoveBeforeDieEvent(BeforeDie);
            detail = null;
        }

        void HpBarUpdate(DamageableHandle handle)
        {
            UpdateHpBar(handle.CurHp, handle.MaxHp);
        }

        /// <summary>
        /// Closes the shared Detail_Panel when the shown enemy is about to die.
        /// </summary>
        void BeforeDie(Damageable damageable)
        {
            Detail_Panel.Instance.Hide();
        }

        void UpdateAtk()
        {
            var minAtk = detail.causeDamager.MinAtk;
            var maxAtk = detail.causeDamager.MaxAtk;
            // Shown as a range, e.g. "12-18".
            atkText.text = $"{minAtk}-{maxAtk}";
        }

        void UpdatePDef()
        {
            // The level drives the lights, and the exact value becomes the pop-up text.
            defAbility.SetAblilityLevel(Def.GetDefLevel(detail.EnemyDamageable.FinalPDef));
            defPopUiEvent.SetText(detail.EnemyDamageable.FinalPDef.ToString());
        }

        void UpdateMDef()
        {
            mDefAbility.SetAblilityLevel(Def.GetMDefLevel(detail.EnemyDamageable.FinalMDef));
            mDefPopUiEvent.SetText(detail.EnemyDamageable.FinalMDef.ToString());
        }

        void UpdateHpBar(int CurHp, int MaxHp)
        {
            // The cast to float makes 30 of 120 give a 0.25 fill rather than integer 0.
            hpImage.fillAmount = (float)CurHp / MaxHp;
            hpText.text = $"{CurHp}/{MaxHp}";
        }
    }
}
