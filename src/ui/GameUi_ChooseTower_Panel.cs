/*
 * Shows a bar of five tower-choice buttons and builds the chosen tower for the player. Awake turns
 * children 1 to 5 of "CurrentTower" into ChooseCell objects and fills them from
 * LocalTowerThing.AllBasicTowers, again whenever "RefreshChooseList" fires. Each cell grays itself
 * when the level's coin count drops below its price, and on hover shows a tooltip and scales up. A
 * click on an unlocked cell goes to SetChoose and then ChooseConfirm, which checks coins, gives
 * the player the tower and hides the panel. Show places the panel at the player or at the
 * Sell_Altar, and FollowPlayer hides it again once the player stops idling.
 */
using System.Collections.Generic;
using DG.Tweening;
using data;
using game;
using game.manager;
using other;
using plug;
using so;
using tower;
using TMPro;
using Translator;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ui
{
    public class GameUi_ChooseTower_Panel : Mono_Singleton<GameUi_ChooseTower_Panel>
    {
        /// <summary>
        /// One button of the bar, bound to a child transform; its tower comes from SetCell and its
        /// colored or gray look follows coin updates.
        /// </summary>
        private class ChooseCell : BasePanel
        {
            public Vector2 Position => rect.position;
            public string id;
            public int index;
            /// <summary>
            /// Hover scale of 1.3 times, reached over 0.3 seconds and undone on exit.
            /// </summary>
            Vector3 scaleSize = Vector3.one * 1.3f;
            float scaleTime = 0.3f;
            RectTransform rect;
            GameObject inactiveBg;
            GameObject activeBg;
            TextMeshProUGUI priceText;
            Image iconImg;
            Basic_TowerData basicTowerData;
            TowerLockItem lockItem;
            GameObject priceBg;
            game.Detail.ImageClickable clickable;
            private bool lockScale;
            /// <summary>
            /// True while the current coins cover this cell's price; starts false, so every cell
            /// starts gray until a coin update or LockScale arrives.
            /// </summary>
            private bool isEnable;
            private bool isUnLock;
            /// <summary>
            /// The listener added here stays registered until RemoveListener is called, which the
            /// panel does in OnMonoDestroy.
            /// </summary>
            public ChooseCell(int index, Transform trans) : base(trans)
            {
                this.index = index;
                trans.gameObject.SetActive(true);
                inactiveBg = trans.Find("InactiveBg").gameObject;
                activeBg = trans.Find("ActiveBg").gameObject;
                rect = trans.GetComponent<RectTransform>();
                iconImg = trans.Find("Icon").GetComponent<Image>();

                priceBg = trans.Find("PriceBg").gameObject;
                priceText = trans.Find("PriceText").GetComponent<TextMeshProUGUI>();
                clickable = trans.GetComponent<game.Detail.ImageClickable>();
                lockItem = trans.Find("TowerLock").GetComponent<TowerLockItem>();
                clickable.enterAction = OnEnter;
                clickable.clickAction = SetChoose;
                clickable.exitAction = OnExit;
                isEnable = false;
                BaseEvent<SceneEventCenter>.Instance.AddListener<int>("LevelCoinUpdate", CoinChange, false);
            }

            /// <summary>
            /// A locked tower never reaches the panel's SetChoose; the click goes to the lock item
            /// instead.
            /// </summary>
            void SetChoose()
            {
                if (isUnLock)
                {
                    Mono_Singleton<GameUi_ChooseTower_Panel>.Instance.SetChoose(index);
                }
                else
                {
                    lockItem.Click();
                }
            }

            /// <summary>
            /// Must run before any coin update, since CoinChange reads basicTowerData; Awake calls
            /// RefreshChooseList right after building the cells for this reason.
            /// </summary>
            public void SetCell(Basic_TowerData data)
            {
                id = data.Name;
                basicTowerData = data;
                iconImg.sprite = data.Icon;
                priceText.text = data.Parameter.price.ToString();
                isUnLock = global::data.LocalTowerDataDic.LocalTowerData(data.Name).isUnLock;

                lockItem.SetTowerName(data.Name);

                // Only a locked tower hides its price; this branch does not show the price again
                // for an unlocked one.
                if (!isUnLock)
                {
                    priceBg.SetActive(false);
                    priceText.gameObject.SetActive(false);
                }
            }

            public override void RemoveListener()
            {
                BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("LevelCoinUpdate", CoinChange);
            }
            /// <summary>
            /// Refreshes the look only when affordability changes. With price 100, coins going 80
            /// to 120 turn the cell on, while 120 to 150 changes nothing.
            /// </summary>
            void CoinChange(int coin)
            {
                if (!isEnable && basicTowerData.Parameter.price <= coin)
                {
                    isEnable = true;
                    CheckBtnToGray();
                }
                else if (isEnable && basicTowerData.Parameter.price > coin)
                {
                    isEnable = false;
                    CheckBtnToGray();
                }
            }
            public void CheckBtnToGray()
            {
                activeBg.gameObject.SetActive(isEnable);
                iconImg.material = isEnable ? Class_Singleton<MaterialManager>.Instance[VisualState.Default] : Class_Singleton<MaterialManager>.Instance[VisualState.Gray];
            }

            /// <summary>
            /// Syncs the gray state with the coins held right now before storing the flag, so a
            /// locked cell still shows the right color.
            /// </summary>
            public void LockScale(bool isLock)
            {
                CoinChange(Class_Singleton<CoinManager>.Instance.CurrentCoin);
                lockScale = isLock;
            }

            /// <summary>
            /// Locked towers get no tooltip and no scaling; the tooltip sits 70 units above the
            /// cell.
            /// </summary>
            private void OnEnter()
            {
                if (!isUnLock)
                {
                    return;
                }
                PinTextMeshPro.Instance.NormalEnterByKey(basicTowerData.Parameter.NameKey, basicTowerData.Parameter.BuildKey, rect, new Vector2(0, 70));
                // While scale is locked the tween is skipped, so the cell keeps whatever scale it
                // already has.
                if (!lockScale)
                    transform.DOScale(scaleSize, scaleTime);
            }

            private void OnExit()
            {
                if (!isUnLock)
                {
                    return;
                }
                PinTextMeshPro.Instance.Hide();
                if (!lockScale)
                    transform.DOScale(Vector3.one, scaleTime);
            }
        }

        /// <summary>
        /// Starts true after Awake, so the first Show goes through.
        /// </summary>
        private bool isHide { get; set; }
        bool canHide = true;
        public bool IsHide => isHide;
        public ChooseFullTower_Panel_Anim anim;
        private int curIndex;
        List<ChooseCell> cells;
        RectTransform chooseTowerUi;
        bool isTutorial;
        protected override void Awake()
        {
            base.Awake();

            anim = transform.GetComponent<ChooseFullTower_Panel_Anim>();
            chooseTowerUi = transform.Find("CurrentTower") as RectTransform;
            cells = new List<ChooseCell>();
            isTutorial = false;
            // Child 0 of CurrentTower is skipped; children 1 to 5 become cells with indexes 0 to
            // 4.
            for (int i = 1; i < 6; i++)
            {
                var cell = new ChooseCell(i - 1, chooseTowerUi.GetChild(i));
                cells.Add(cell);
            }

            RefreshChooseList();

            isHide = true;

            BaseEvent<EventCenter>.Instance.AddListener("RefreshChooseList", RefreshChooseList, false);
        }
        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
            BaseEvent<EventCenter>.Instance.RemoveListener("RefreshChooseList", RefreshChooseList);

            foreach (var cell in cells)
            {
                cell.RemoveListener();
            }
        }
        /// <summary>
        /// Needs at least five entries in AllBasicTowers. In tutorial mode the first two towers
        /// trade places, so cell 0 shows tower 1 and cell 1 shows tower 0.
        /// </summary>
        void RefreshChooseList()
        {
            if (isTutorial)
            {
                cells[0].SetCell(ResourcesDataManager.GetBasicTowerData(data.LocalTowerThing.AllBasicTowers[1]));
                cells[1].SetCell(ResourcesDataManager.GetBasicTowerData(data.LocalTowerThing.AllBasicTowers[0]));
                cells[2].SetCell(ResourcesDataManager.GetBasicTowerData(data.LocalTowerThing.AllBasicTowers[2]));
                cells[3].SetCell(ResourcesDataManager.GetBasicTowerData(data.LocalTowerThing.AllBasicTowers[3]));
                cells[4].SetCell(ResourcesDataManager.GetBasicTowerData(data.LocalTowerThing.AllBasicTowers[4]));
            }
            else
            {
                for (int i = 0; i < cells.Count; i++)
                {
                    cells[i].SetCell(ResourcesDataManager.GetBasicTowerData(data.LocalTowerThing.AllBasicTowers[i]));
                }
            }
        }

        /// <summary>
        /// Either follows the player or sits on the Sell_Altar, as the editor data's
        /// Current_RightBuild decides.
        /// </summary>
        void SetPos()
        {
            if (data.LocalGameEditorThing.GetDataHandler().Data.Current_RightBuild)
            {
                FollowPlayer();
            }
            else
            {
                transform.position = Sell_Altar.Instance.transform.position;
            }
        }

        /// <summary>
        /// Does nothing while hidden, so Show has to clear isHide before calling this through
        /// SetPos.
        /// </summary>
        public void FollowPlayer()
        {
            if (isHide)
            {
                return;
            }
            // After a 0.1 second delay, waits for the player to leave the Idle state and then
            // hides the panel.
            GameShowController.Instance.DelayExecute(0.1f, () =>
            {
                GameShowController.Instance.WaitExecute(() => { return Player.PlayerController.Instance.PlayerState != Player.PlayerState.Idle; }
                , Hide);
            });
            // The wait ends when the panel is hidden; the empty action goes with that, and the
            // third callback sets the panel to the player's RealPos.
            GameShowController.Instance.WaitExecute(() => { return isHide; }, () => { }
            , () => { transform.position = Player.PlayerController.Instance.RealPos; });
        }


        /// <summary>
        /// Shows only the cell at the given index; an index outside 0 to 4 hides them all.
        /// </summary>
        public void SetTutorialMode(int index)
        {
            isTutorial = true;
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].obj.SetActive(index == i);
            }
        }
        /// <summary>
        /// Shows only the two given cells, for a tutorial step offering two towers.
        /// </summary>
        public void SetTutorialMode(int tower_1, int tower_2)
        {
            isTutorial = true;
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].obj.SetActive(i == tower_1 || i == tower_2);
            }
        }
        /// <summary>
        /// Reactivates every cell, whatever active state the tutorial gave it.
        /// </summary>
        public void SetNormalMode()
        {
            for (int i = 0; i < cells.Count; i++)
            {
                cells[i].obj.SetActive(true);
            }
        }

        bool PlayerCanInteractive() => Player.PlayerController.Instance.canInteractive;

        /// <summary>
        /// Places the panel first, then reloads the cells, so their lock state and price display
        /// are current each time it opens.
        /// </summary>
        private void OnShowAction()
        {
            SetPos();
            RefreshChooseList();
        }
        public void LockAllCell(bool isLock)
        {
            foreach (var cell in cells)
            {
                cell.LockScale(isLock);
            }
        }
        /// <summary>
        /// Ignored when already shown or when the player cannot interact.
        /// </summary>
        public void Show()
        {
            if (!isHide || !PlayerCanInteractive())
            {
                return;
            }
            isHide = false;
            OnShowAction();
            anim.ShowCellAnim();

        }

        public void Hide()
        {
            isHide = true;
            anim.HideCellAnim();
        }
        /// <summary>
        /// The build sound plays before the coin check. When coins are short the cell flashes red,
        /// nothing is built and the panel stays open.
        /// </summary>
        void ChooseConfirm()
        {
            BaseTowerUi.ForceHideCurrentActiveUi();
            SingletonSo<TowerAudioFxSo>.Instance.BuildTowerFx.PlayClip();
            var towerData = ResourcesDataManager.GetTowerData(cells[curIndex].id);
            if (!Class_Singleton<CoinManager>.Instance.CheckTowerBuildCoin(towerData.Parameter))
            {
                anim.CellRed(curIndex);
                return;
            }
            // Locks hover scaling on all cells and syncs their gray state before the tower is
            // handed over.
            foreach (var cell in cells)
            {
                cell.LockScale(true);
            }
            Mono_Singleton<TowerManager>.Instance.GivePlayerATower(cells[curIndex].id);
            Sell_Altar.Instance.Enhance();
            canHide = true;
            Hide();
        }


        public void SetCanHide(bool isCanHide)
        {
            canHide = !isCanHide;
        }

        /// <summary>
        /// Indexes at or above the cell count are ignored, as are clicks while the player cannot
        /// interact.
        /// </summary>
        public void SetChoose(int index)
        {
            if (index >= cells.Count)
            {
                return;
            }
            if (!PlayerCanInteractive())
            {
                return;
            }
            curIndex = index;
            ChooseConfirm();
        }
    }
}
