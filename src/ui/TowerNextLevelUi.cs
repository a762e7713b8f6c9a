/*
 * Shows the upgrade menu for the selected tower, with two branch buttons, a third-level button and
 * a skill button. SetTower decides which buttons appear from the tower's interface, its IsMax flag
 * and the saved unlock flags. Each button is a plain wrapper over a child object and reads the
 * bound baseTowerUi. Hovering a button shows a tooltip and previews the new attack range; clicking
 * goes through UpgradeTower. UpdatePrice and UpgradeComplete drive every button's progress fill
 * and price text. The wrappers are built in Awake, so SetTower must come after it.
 */
using System;
using DG.Tweening;
using plug;
using data;
using game.Detail;
using game.manager;
using game.Other;
using item;
using other;
using Player;
using so;
using tower;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ui
{
    public class TowerNextLevelUi : MonoBehaviour
    {
        /// <summary>
        /// Set by SetTower and read by every button wrapper, so button handlers and SetActive need
        /// SetTower to have run first.
        /// </summary>
        public BaseTowerUi baseTowerUi;
        
        /// <summary>
        /// These are plain C# wrappers, not components, and are built in Awake from children found
        /// by name.
        /// </summary>
        private NextLevelBtn next_Tower_1_Btn;
        private NextLevelBtn next_Tower_2_Btn;
        private NextLevelBtn next_Tower_3_Btn;
        private SkillBtn skill_Btn;

        /// <summary>
        /// True while the pointer is over a button whose enter handler got past the mask check. The
        /// skill button's own EnterImage override never sets this; it only becomes true through the
        /// handler installed by UpdateEnterImage.
        /// </summary>
        public bool isEnterImage => next_Tower_1_Btn.isEnterImage ||
                                    next_Tower_2_Btn.isEnterImage ||
                                    next_Tower_3_Btn.isEnterImage ||
                                    skill_Btn.isEnterImage;
        
        /// <summary>
        /// Cleared by SetTower and set once an upgrade has been requested through UpgradeTower.
        /// </summary>
        public bool isUpgrade;
        
        private void Awake()
        {
            // Child names must match the hierarchy exactly, or Find returns null and the wrapper
            // constructor fails.
            this.next_Tower_1_Btn = new NextLevelBtn(transform.Find("NextTower_1_Btn"), this);
            this.next_Tower_2_Btn = new NextLevelBtn(transform.Find("NextTower_2_Btn"), this);
            this.next_Tower_3_Btn = new NextLevelBtn(transform.Find("NextTower_3_Btn"), this);
            this.skill_Btn = new SkillBtn(transform.Find("Skill_Btn"), this);
        }

        public void SetTower(BaseTowerUi ui)
        {
            baseTowerUi = ui;
            this.isUpgrade = false;
            // Rebinding restores the default hover handlers, which UpdateEnterImage may have
            // replaced for a previous tower.
            ResetEnterImage();
            
            Debug.Log($"SetTower  {ui.tower}");
            BaseTower tower = ui.tower;

            // A basic tower offers two branches. CheckEnable hides a button when the branch data
            // is null, and the third-level and skill buttons are hidden.
            if (tower is IBasic_Tower basicTower)
            {
                next_Tower_1_Btn.CheckEnable(basicTower.ChooseNextTower_1);
                next_Tower_2_Btn.CheckEnable(basicTower.ChooseNextTower_2);
                
                next_Tower_3_Btn.Disable();
                skill_Btn.Disable();
            }

            else if (tower is ISpecific_Tower specificTower)
            {
                // A specific tower below max offers only the third-level button. Its SetActive
                // runs after CheckEnable, so the saved CanUpgradeToLevel3 flag has the last word
                // on whether it shows.
                if (!ui.tower.IsMax)
                {
                    next_Tower_1_Btn.Disable();
                    next_Tower_2_Btn.Disable();
                    next_Tower_3_Btn.CheckEnable(specificTower.Next_TowerData);
                    next_Tower_3_Btn.gameObject.SetActive(data.LocalTowerThing.GetDataHandler().Data.CanUpgradeToLevel3);
                    skill_Btn.Disable();
                }
                else
                {
                    next_Tower_1_Btn.Disable();
                    next_Tower_2_Btn.Disable();
                    next_Tower_3_Btn.Disable();
                    // The cast gives null when towerData is not a Specific_TowerData, and
                    // CheckEnable then hides the button. The saved CanUpgradeToSkill flag is
                    // applied afterwards and decides the final visibility.
                    skill_Btn.CheckEnable(specificTower.towerData as Specific_TowerData);
                    skill_Btn.gameObject.SetActive(data.LocalTowerThing.GetDataHandler().Data.CanUpgradeToSkill);
                }
            }

            // Any level id containing "0-1" hides the second branch button. SetNormalMode shows it
            // again.
            if (GameManager.LevelScriptObj.LevelId.Contains("0-1"))
            {
                SetTutorialMode();
            }
        }
        
        /// <summary>
        /// This is private, but the nested button classes call it, which C# allows. It plays the
        /// upgrade sound, clears the detail cursor flag, asks the tower to upgrade to towerData and
        /// marks isUpgrade.
        /// </summary>
        private void UpgradeTower(Specific_TowerData towerData)
        {
            Debug.Log($"UpgradeTower  {towerData.name}");
            SingletonSo<TowerAudioFxSo>.Instance.UpGradeTowerFx.PlayClip();
            DetailManager.CursorHoverClick = false;
            baseTowerUi.tower.TowerUpgrade(towerData);
            isUpgrade = true;
        }
        
        public void SetActive(bool active)
        {
            // On hide, a final tower's skill button is switched to its finished look, so it shows
            // that way when the menu opens next time.
            if (!active)
            {
                if (baseTowerUi.tower.IsFinal)
                {
                    skill_Btn.Final();
                }
            }
            
            if (active)
            {
                // Positions are clamped only when opening. Icon gray state is refreshed in both
                // directions before the object is toggled.
                CheckPos();
            }
            
            CheckImageColor();
            
            this.gameObject.SetActive(active);
        }
        
        /// <summary>
        /// Toggles visibility without the final-look, position and gray checks that SetActive
        /// performs.
        /// </summary>
        public void ForceSetActive(bool active)
        {
            this.gameObject.SetActive(active);
        }
        
        public void CheckImageColor()
        {
            next_Tower_1_Btn.CheckBtnToGray();
            next_Tower_2_Btn.CheckBtnToGray();
            next_Tower_3_Btn.CheckBtnToGray();
            skill_Btn.CheckBtnToGray();
        }

        public void CheckPos()
        {
            next_Tower_1_Btn.CheckPos();
            next_Tower_2_Btn.CheckPos();
            next_Tower_3_Btn.CheckPos();
            skill_Btn.CheckPos();
        }

        public void SetTutorialMode()
        {
            next_Tower_2_Btn.gameObject.SetActive(false);
        }
        
        public void SetNormalMode()
        {
            next_Tower_2_Btn.gameObject.SetActive(true);
        }

        /// <summary>
        /// The fill maps progress into 0.1..0.9, and the text shows what remains. For price 30 and
        /// maxPrice 100: fill 0.1 + 0.3 * 0.8 = 0.34, text 70. At price == maxPrice the fill is
        /// 0.9, not 1; only UpgradeComplete sets 1.
        /// </summary>
        public void UpdatePrice(int price, int maxPrice)
        {
            float fillAmount = 0.1f + ((float)price / (float)maxPrice * 0.8f);
            int oppPrice = maxPrice - price;
            
            next_Tower_1_Btn.UpdatePrice(oppPrice, fillAmount);
            next_Tower_2_Btn.UpdatePrice(oppPrice, fillAmount);
            next_Tower_3_Btn.UpdatePrice(oppPrice, fillAmount);
            skill_Btn.UpdatePrice(oppPrice, fillAmount);
        }

        public void UpgradeComplete(int price)
        {
            // Each button skips itself when it is inactive or already shows "MAX", so calling this
            // on every button is harmless.
            next_Tower_1_Btn.UpgradeComplete(price);
            next_Tower_2_Btn.UpgradeComplete(price);
            next_Tower_3_Btn.UpgradeComplete(price);
            skill_Btn.UpgradeComplete(price);
        }
        
        /// <summary>
        /// For a basic tower, every visible button is marked MAX and the detail panel is refreshed.
        /// For a specific tower, the matching button is clicked through code, so the usual click
        /// guards still apply, and only when the saved flag allows that step.
        /// </summary>
        public void UpgradeToNext(int price)
        {
            BaseTower tower = baseTowerUi.tower;

            if (tower is IBasic_Tower)
            {
                next_Tower_1_Btn.UpgradeComplete(price);
                next_Tower_2_Btn.UpgradeComplete(price);
                next_Tower_3_Btn.UpgradeComplete(price);
                skill_Btn.UpgradeComplete(price);
                
                Class_Singleton<DetailManager>.Instance.ShowDetail(baseTowerUi.tower);
            }

            else if (tower is ISpecific_Tower)
            {
                if (!baseTowerUi.tower.IsMax)
                {
                    if (LocalTowerThing.GetDataHandler().Data.CanUpgradeToLevel3)
                    {
                        next_Tower_3_Btn.Upgrade();
                    }
                }
                else
                {
                    if (LocalTowerThing.GetDataHandler().Data.CanUpgradeToSkill)
                    {
                        skill_Btn.Upgrade();
                    }
                }
            }
        }
        
        /// <summary>
        /// Hides the third-level button and turns the skill button's hover into a call to
        /// enterImage in place of the tooltip. The skill button is then set up with the next
        /// tower's data below max, or with the current data at max. SetPriceDisactive must come
        /// last because CheckEnable turns the price back on for non-final towers.
        /// </summary>
        public void UpdateEnterImage(UnityAction<RectTransform> enterImage)
        {
            next_Tower_3_Btn.Disable();
            skill_Btn.UpdateEnterImage(enterImage);
            
            if (baseTowerUi.tower is ISpecific_Tower specificTower)
            {
                if (!baseTowerUi.tower.IsMax)
                {
                    skill_Btn.CheckEnable(specificTower.Next_TowerData);
                }
                else
                {
                    skill_Btn.CheckEnable(specificTower.towerData as Specific_TowerData);
                }
            }
            
            skill_Btn.SetPriceDisactive();
        }
        
        /// <summary>
        /// Restores the default EnterImage hover handler on the only two buttons that
        /// UpdateEnterImage deals with.
        /// </summary>
        private void ResetEnterImage()
        {
            this.next_Tower_3_Btn.ResetEnterImage();
            this.skill_Btn.ResetEnterImage();
        }

        /// <summary>
        /// Ignored while baseTowerUi is not activated. The text goes to the third-level button
        /// below max and to the skill button at max, and each shows it only while it is hovered.
        /// </summary>
        public void UpdateEnterImageContent(string title, string content)
        {
            if (!baseTowerUi.isActivate)
                return;
            
            if (baseTowerUi.tower is ISpecific_Tower)
            {
                if (!baseTowerUi.tower.IsMax)
                {
                    next_Tower_3_Btn.UpdateEnterImageContent(title, content);
                }
                else
                {
                    skill_Btn.UpdateEnterImageContent(title, content);
                }
            }
        }
        
        /// <summary>
        /// Wraps one button child. The constructor looks up its parts by child name and hooks the
        /// UiEvent's enter, click and exit actions to this wrapper's handlers.
        /// </summary>
        private class NextLevelBtn
        {
            public bool isEnterImage;
            
            public GameObject gameObject;

            protected Image inactiveBg;

            protected Image activeBg;
            
            protected Image icon;

            protected GameObject mask;

            protected Image priceBg;
            
            protected Image nextPriceBg;
            
            protected TextMeshProUGUI priceText;

            protected RectTransform rectTransform;
            
            protected UiEvent next_Tower_Btn;
            
            protected TowerNextLevelUi towerNextLevelUi;

            /// <summary>
            /// Set by CheckEnable. The hover, click and range-preview code all read it, so they
            /// need a prior CheckEnable with non-null data.
            /// </summary>
            protected Specific_TowerData towerData;
            protected Animator fxAnimator;

            private GameObject priceObj;
            public NextLevelBtn(Transform transform, TowerNextLevelUi towerNextLevelUi)
            {
                this.gameObject = transform.gameObject;
                this.rectTransform = transform.GetComponent<RectTransform>();
                this.towerNextLevelUi = towerNextLevelUi;
                this.next_Tower_Btn = transform.GetComponent<UiEvent>();
                this.inactiveBg = transform.Find("InactiveBg").GetComponent<Image>();
                this.activeBg = transform.Find("ActiveBg").GetComponent<Image>();
                this.icon = transform.Find("Icon").GetComponent<Image>();
                this.mask = transform.Find("Mask").gameObject;
                // The price parts sit under PriceBg, as NextBg and Price, so that hierarchy must
                // exist.
                this.priceObj = transform.Find("PriceBg").gameObject;
                this.priceBg = priceObj.GetComponent<Image>();
                this.nextPriceBg = priceObj.transform.Find("NextBg").GetComponent<Image>();
                this.priceText = priceObj.transform.Find("Price").GetComponent<TextMeshProUGUI>();
                this.fxAnimator = transform.Find("Fx").GetComponent<Animator>();
                
                next_Tower_Btn.enterAction = EnterImage;
                next_Tower_Btn.clickAction = ClickImage;
                next_Tower_Btn.exitAction = ExitImage;
            }

            
            public void UpdateIcon(Sprite sprite)
            {
                this.icon.sprite = sprite;
            }

            
            /// <summary>
            /// A null tower data hides the button. Otherwise the unlock state is looked up by tower
            /// name. A locked tower shows the mask, and that makes the enter, click and exit
            /// handlers return at once. An unlocked tower starts with an empty fill, and its price
            /// is shown only while baseTowerUi.canUpgrade is false.
            /// </summary>
            public virtual void CheckEnable(Specific_TowerData towerData)
            {
                if (towerData == null)
                {
                    Disable();
                    return;
                }

                this.towerData = towerData;
                LocalTowerData data = LocalTowerDataDic.LocalTowerData(towerData.Name);
                
                this.gameObject.SetActive(true);
                this.rectTransform.localScale = Vector3.one;
                this.icon.sprite = towerData.Icon;
                
                this.inactiveBg.gameObject.SetActive(true);

                this.fxAnimator.gameObject.SetActive(false);
                
                if (!data.isUnLock)
                {
                    mask.SetActive(true);
                    this.activeBg.gameObject.SetActive(false);
                    this.priceBg.gameObject.SetActive(false);
                    this.nextPriceBg.gameObject.SetActive(false);
                }
                
                else
                {
                    mask.SetActive(false);
                    this.activeBg.gameObject.SetActive(true);
                    this.activeBg.fillAmount = 0f;
                    this.priceBg.gameObject.SetActive(!towerNextLevelUi.baseTowerUi.canUpgrade);
                    this.nextPriceBg.gameObject.SetActive(false);
                }
            }

            public void Disable()
            {
                this.fxAnimator.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            }

            public void UpdatePrice(int price, float fillAmount)
            {
                this.priceText.text = price.ToString();
                this.activeBg.fillAmount = fillAmount;
            }

            /// <summary>
            /// The "MAX" text also works as a done marker, so repeat calls do not replay the
            /// effect. Turning the effect object off and then on restarts its animator, and a
            /// delayed call hides it again after 0.55 seconds.
            /// </summary>
            public void UpgradeComplete(int price)
            {
                if (!gameObject.activeSelf)
                {
                    return;
                }
                
                if (priceText.text == "MAX")
                {
                    return;
                }
                    
                this.priceText.text = "MAX";
                this.activeBg.fillAmount = 1f;
                this.nextPriceBg.gameObject.SetActive(true);
                this.fxAnimator.gameObject.SetActive(false);
                this.fxAnimator.gameObject.SetActive(true);
                Mono_Extend.DelayExecute(GameShowController.Instance, 0.55f, () =>
                {
                    this.fxAnimator.gameObject.SetActive(false);
                });
            }

            public void ResetEnterImage()
            {
                next_Tower_Btn.enterAction = EnterImage;
            }

            /// <summary>
            /// Hides the price and resets the icon to the default material. It then installs a
            /// hover handler that hands this button's RectTransform to enterImage in place of
            /// showing a tooltip. ResetEnterImage puts EnterImage back.
            /// </summary>
            public void UpdateEnterImage(UnityAction<RectTransform> enterImage)
            {
                this.priceObj.SetActive(false);
                icon.material = MaterialManager.Instance[VisualState.Default];
                
                next_Tower_Btn.enterAction = () =>
                {
                    var show = mask.activeSelf;

                    if (show)
                        return;
                    
                    isEnterImage = true;
                    enterImage?.Invoke(this.rectTransform);
                    rectTransform.DOScale(StaticValue.BtnEnterSize, 0.2f);
                    
                    // Range towers add their keeper's ExtraRange to the preview. For example,
                    // AtkRange 3 plus ExtraRange 0.5 previews 3.5.
                    if (towerNextLevelUi.baseTowerUi.tower.pickable.towerPickableKeeper is RangeTowerPickableKeeper rangeTowerPickableKeeper)
                    {
                        towerNextLevelUi.baseTowerUi.SetDamageRange(this.towerData.Parameter.damagerParameter.AtkRange +
                                                                    rangeTowerPickableKeeper.ExtraRange);
                    }
                    else
                    {
                        towerNextLevelUi.baseTowerUi.SetDamageRange(this.towerData.Parameter.damagerParameter.AtkRange);
                    }
                };
            }
            
            /// <summary>
            /// Only the hovered button rewrites the tooltip, so text sent to a button that is not
            /// hovered is dropped.
            /// </summary>
            public void UpdateEnterImageContent(string title, string content)
            {
                if (isEnterImage)
                {
                    PinTextMeshPro.Instance.NormalUpdate(title, content, rectTransform, new Vector2(0f, 50f));
                }
            }
            
            /// <summary>
            /// Shows a tooltip 50 units above the button from the tower data's name and build keys,
            /// enlarges the button and previews the target tower's attack range.
            /// </summary>
            protected virtual void EnterImage()
            {
                var show = mask.activeSelf;

                if (show)
                    return;
                
                isEnterImage = true;
                PinTextMeshPro.Instance.NormalEnterByKey(towerData.Parameter.NameKey, towerData.Parameter.BuildKey, rectTransform, new Vector2(0f, 50f));
                rectTransform.DOScale(StaticValue.BtnEnterSize, 0.2f);
                
                if (towerNextLevelUi.baseTowerUi.tower.pickable.towerPickableKeeper is RangeTowerPickableKeeper rangeTowerPickableKeeper)
                {
                    towerNextLevelUi.baseTowerUi.SetDamageRange(this.towerData.Parameter.damagerParameter.AtkRange +
                                                                rangeTowerPickableKeeper.ExtraRange);
                }
                else
                {
                    towerNextLevelUi.baseTowerUi.SetDamageRange(this.towerData.Parameter.damagerParameter.AtkRange);
                }
            }

            /// <summary>
            /// Runs the same path as a player click, including every guard in ClickImage.
            /// </summary>
            public void Upgrade()
            {
                ClickImage();
            }
            
            /// <summary>
            /// The click is ignored while the button is locked, while the player is picking up or
            /// putting down, or while baseTowerUi is not complete. Only after all three checks does
            /// it upgrade and hide the next-price marker and tooltip.
            /// </summary>
            protected virtual void ClickImage()
            {
                var isShow = mask.activeSelf;

                if (isShow)
                    return;
                
                PlayerState state = PlayerController.Instance.PlayerState;
                if (state == PlayerState.PickUp || state == PlayerState.PutDown)
                    return;
                
                if (!this.towerNextLevelUi.baseTowerUi.isComplete)
                    return;
                
                towerNextLevelUi.UpgradeTower(towerData);
                nextPriceBg.gameObject.SetActive(false);
                PinTextMeshPro.Instance.Hide();
            }

            /// <summary>
            /// Undoes the hover state: it clears the flag, hides the tooltip, calls the range
            /// preview with no argument and shrinks the button back.
            /// </summary>
            private void ExitImage()
            {
                var isShow = mask.activeSelf;

                if (isShow)
                    return;
                
                isEnterImage = false;
                PinTextMeshPro.Instance.Hide();
                towerNextLevelUi.baseTowerUi.SetDamageRange();
                
                this.rectTransform.DOScale(StaticValue.BtnExitSize, 0.2f);
            }

            /// <summary>
            /// The icon is gray while baseTowerUi is not complete, and default otherwise.
            /// </summary>
            public void CheckBtnToGray()
            {
                var complete = towerNextLevelUi.baseTowerUi.isComplete;
                icon.material = complete
                    ? MaterialManager.Instance[VisualState.Default]
                    : MaterialManager.Instance[VisualState.Gray];
            }

            /// <summary>
            /// Buttons whose world x is above 99 are left alone. Otherwise world y is capped at
            /// 11.5, so y 12 becomes 11.5 while x and z are kept.
            /// </summary>
            public void CheckPos()
            {
                if (gameObject.transform.position.x > 99f)
                {
                    return;
                }
                
                if (gameObject.transform.position.y > 11.5f)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x,
                        11.5f, gameObject.transform.position.z);
                }
            }
        }
        
        /// <summary>
        /// The skill variant has no lock check, so its mask is always off. It uses the skill icon
        /// and shows skillBg once the tower is final.
        /// </summary>
        private class SkillBtn : NextLevelBtn
        {
            protected Image skillBg;
            
            public SkillBtn(Transform transform, TowerNextLevelUi towerNextLevelUi) : base(transform, towerNextLevelUi)
            {
                this.skillBg = transform.Find("SkillBg").GetComponent<Image>();
            }

            /// <summary>
            /// Null data hides the object directly and leaves the effect object as it is. For a
            /// non-final tower the price and price text show; for a final tower skillBg shows in
            /// their place.
            /// </summary>
            public override void CheckEnable(Specific_TowerData towerData)
            {
                if (towerData == null)
                {
                    gameObject.SetActive(false);
                    return;
                }
                
                this.towerData = towerData;
                
                this.gameObject.SetActive(true);
                this.rectTransform.localScale = Vector3.one;
                this.icon.sprite = towerData.TowerSkillIcon;
                
                this.fxAnimator.gameObject.SetActive(false);
                
                this.inactiveBg.gameObject.SetActive(true);
                
                mask.SetActive(false);
                this.activeBg.gameObject.SetActive(true);
                this.activeBg.fillAmount = 0f;
                this.priceBg.gameObject.SetActive(!towerNextLevelUi.baseTowerUi.tower.IsFinal);
                this.priceText.gameObject.SetActive(!towerNextLevelUi.baseTowerUi.tower.IsFinal);
                this.nextPriceBg.gameObject.SetActive(false);
                this.skillBg.gameObject.SetActive(towerNextLevelUi.baseTowerUi.tower.IsFinal);
            }

            /// <summary>
            /// Unlike the base click, this skips the player-state check and also refuses when the
            /// tower is already final. Before upgrading, it swaps the price display for skillBg.
            /// </summary>
            protected override void ClickImage()
            {
                var show = mask.activeSelf;

                if (show)
                    return;
                
                if (!this.towerNextLevelUi.baseTowerUi.isComplete || this.towerNextLevelUi.baseTowerUi.tower.IsFinal)
                    return;
                
                priceBg.gameObject.SetActive(false);
                priceText.gameObject.SetActive(false);
                nextPriceBg.gameObject.SetActive(false);
                skillBg.gameObject.SetActive(true);
                towerNextLevelUi.UpgradeTower(towerData);
                PinTextMeshPro.Instance.Hide();
            }
            
            public void Final()
            {
                // A zero-length tween sets the exit size at once, with no animation.
                this.rectTransform.DOScale(StaticValue.BtnExitSize, 0f);
                inactiveBg.gameObject.SetActive(false);
                skillBg.gameObject.SetActive(true);
            }
            
            public void SetPriceDisactive()
            {
                this.priceBg.gameObject.SetActive(false);
                this.priceText.gameObject.SetActive(false);
                skillBg.gameObject.SetActive(true);
            }

            /// <summary>
            /// The tooltip keys are made by prefixing the skill key, so SkillKey "X" gives "Name_X"
            /// and "Description_X".
            /// </summary>
            protected override void EnterImage()
            {
                var show = mask.activeSelf;

                if (show)
                    return;

                PinTextMeshPro.Instance.NormalEnterByKey("Name_" + towerData.Parameter.SkillKey, "Description_" + towerData.Parameter.SkillKey,rectTransform, new Vector2(0f, 50f));
                rectTransform.DOScale(StaticValue.BtnEnterSize, 0.2f);
                
                if (towerNextLevelUi.baseTowerUi.tower.pickable.towerPickableKeeper is RangeTowerPickableKeeper rangeTowerPickableKeeper)
                {
                    towerNextLevelUi.baseTowerUi.SetDamageRange(this.towerData.Parameter.damagerParameter.AtkRange +
                                                                rangeTowerPickableKeeper.ExtraRange);
                }
                else
                {
                    towerNextLevelUi.baseTowerUi.SetDamageRange(this.towerData.Parameter.damagerParameter.AtkRange);
                }
            }
        }
    }
}
