/*
 * Shows a sell button above the sell altar for the tower the player is holding. Show reads the
 * held tower, moves the panel to the altar plus an offset, activates it, and registers Hide with a
 * condition on PlayerController.isHolding. Hovering shows a price tooltip and enlarges the icon.
 * Clicking plays a sound, raises the "ChooseSellTower" scene event with the tower, hides the build
 * preview and plays a sell effect.
 */
using DG.Tweening;
using game.Detail;
using item;
using other;
using Player;
using tower;
using Translator;
using UnityEngine;
using UnityEngine.Events;

namespace ui
{ 
    public class GameUi_SellTower_Panel : Mono_Singleton<GameUi_SellTower_Panel>
    {
        BaseTower tower;
        /// <summary>
        /// The translated term is split on '_' and the price is inserted between the two parts.
        /// "Sell for _ gold" gives "Sell for " + price + " gold". The term needs an underscore, or
        /// strings[1] is out of range.
        /// </summary>
        public string content { get => $"{strings[0]}<color=#FFF04A>{tower.SellPrice}</color>{strings[1]}"; }

        protected string translateText { get => TranslateTerm_So.GetTermTrans(key); }

        protected string[] strings { get => translateText.Split('_'); }
        /// <summary>
        /// The panel sits 3 units above the altar's position.
        /// </summary>
        Vector3 offset = new Vector3(0, 3);
        RectTransform sellIcon;
        Vector3 scale = new Vector3(1.2f,1.2f,1.2f);
        float time = 0.2f;
        string key = "Ui_LevelPlay_SellTower";
        /// <summary>
        /// Binds the icon's UiEvent callbacks once, after the base singleton setup.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            sellIcon = transform.Find("SellIcon").GetComponent<RectTransform>();
            var t=sellIcon.GetComponent<UiEvent>();
            t.clickAction = ClickBtn;
            t.enterAction = EnterPanel;
            t.exitAction = ExitPanel;
        }
        public void SetPanel()
        {
            SetPos();
            Show();
        }
        void SetPos()
        {
            // The tower is captured when the panel is shown, and content and ClickBtn use it
            // later.
            tower = PlayerController.Instance.boxController.tower;
            transform.position = Sell_Altar.Instance.transform.position + offset;
        }
        public void Show()
        {
            SetPos();
            gameObject.SetActive(true);
            // Passes Hide to WaitExecute on the GameShowController instance, paired with the
            // condition that the player is no longer holding.
            Mono_Extend.WaitExecute(GameShowController.Instance, ()=>PlayerController.isHolding == false,Hide);
        }
        public void Hide()
        {
            // Clears the hover-click flag and tooltip so they do not linger after the panel
            // disappears.
            DetailManager.CursorHoverClick = false;
            PinTextMeshPro.Instance.Hide();
            gameObject.SetActive(false);
        }
        void ClickBtn()
        {
            so.SingletonSo<data.TowerAudioFxSo>.Instance.SellTowerFx.PlayClip();
            // The event carries the tower captured by SetPos.
            BaseEvent<SceneEventCenter>.Instance.EventTrigger("ChooseSellTower",tower);
            BuildPreview.Instance.SetActive(false);
            FxPlayer.PlayFx("Fx_SellTower",sellIcon.position);
            DetailManager.CursorHoverClick = false;
            PinTextMeshPro.Instance.Hide();

        } 
        void EnterPanel()
        {
            // The tooltip is shown only when a tower is set, because content reads
            // tower.SellPrice. The scale-up runs either way.
            if(tower!=null)
            PinTextMeshPro.Instance.NormalEnter(content, sellIcon, new Vector2(0, 50));
            sellIcon.DOScale(scale, time);
        }
        void ExitPanel()
        {
            PinTextMeshPro.Instance.Hide();
            // Returns the icon to normal size over the same 0.2 seconds used for the scale-up.
            sellIcon.DOScale(Vector3.one, time);
        }
    }
}
