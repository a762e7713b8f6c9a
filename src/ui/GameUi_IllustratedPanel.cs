/*
 * Shows an enemy encyclopedia: two paged grids of enemy cells (normal and boss), a detail area for
 * the selected enemy, and tab buttons that switch which grid is visible. The constructor looks up
 * every widget once, builds both grids, and wires the page arrows and tabs through the shared
 * currentEnemyBookGrid field. Each grid splits its enemy list into pages sized by its cell count.
 * Clicking an unlocked cell calls UpDateShow on the singleton Instance, which fills the detail
 * area from that EnemyData.
 */
using data;
using game;
using game.manager;
using other;
using plug;
using so;
using System.Collections.Generic;
using TMPro;
using Translator;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using tool;

namespace ui
{
    public class GameUi_IllustratedPanel : SingletonPanel<GameUi_IllustratedPanel>
    {
        public static GameUi_IllustratedPanel Load()
        {
            return Create(RefrenceSO.Instance.GameUi_IllustratedPanelObj);
        }

        public GameUi_IllustratedPanel(Transform trans) : base(trans)
        {
            icon = trans.Find("IconPanel").Find("Icon").GetComponent<Image>();
            nameText = trans.Find("NamePanel").Find("Text").GetComponent<TranslatorTextMeshPro>();
            descText = trans.Find("DescriptionPanel").Find("DescriptionText").GetComponent<TranslatorTextMeshPro>();
            detailText = trans.Find("DescriptionPanel").Find("DetailText").GetComponent<TranslatorTextMeshPro>();
            hpText = trans.Find("HpPanel").Find("Text").GetComponent<TextMeshProUGUI>();
            atkText = trans.Find("AtkPanel").Find("Text").GetComponent<TextMeshProUGUI>();
            hitPointText = trans.Find("DamagePointPanel").Find("Text").GetComponentInChildren<TextMeshProUGUI>();
            ClickUpDownButton RightBtn = trans.Find("RightBtn").GetComponent<ClickUpDownButton>();
            ClickUpDownButton LeftBtn = trans.Find("LeftBtn").GetComponent<ClickUpDownButton>();
            ClickUpDownWithOutlineButton CloseBtn = trans.Find("CloseBtn").GetComponent<ClickUpDownWithOutlineButton>();
            // Each Ability wraps the image children under a "Light" node and uses them as a row of
            // level pips for defence and magic defence.
            defAbility = new Ability(trans.Find("DefPanel").Find("Light"));
            mDefAbility = new Ability(trans.Find("MDefPanel").Find("Light"));
            defPopUiEvent = trans.Find("DefPanel").Find("Pop").GetComponent<DefPopUiEvent>();
            mDefPopUiEvent = trans.Find("MDefPanel").Find("Pop").GetComponent<DefPopUiEvent>();
            EnemyBookGrid enemyBook = new EnemyBookGrid(trans.Find("NormalEnemyCellGrid"), ResourcesDataManager.Instance.BookEnemyDataList);
            EnemyBookGrid bossEnemyBook = new EnemyBookGrid(trans.Find("BossEnemyCellGrid"), ResourcesDataManager.Instance.BookBossEnemyDataList);
            
            currentEnemyBookGrid = enemyBook;
            // The arrows read currentEnemyBookGrid when clicked, not when wired, so they page
            // whichever grid the tabs last selected; each grid keeps its own current page across
            // tab switches.
            RightBtn.clickAction = () => { currentEnemyBookGrid.UpdateNextPage(); };
            LeftBtn.clickAction = () => { currentEnemyBookGrid.UpdatePreviousPage(); };
            CloseBtn.clickAction = Hide;
            var bossEnemyBookBtn = trans.Find("BossEnemyBookBtn").GetComponent<ClickUpDownButton>();
            var bossEnemyBookLong = trans.Find("BossEnemyBookLong").gameObject;
            var normalEnemyBookBtn = trans.Find("NormalEnemyBookBtn").GetComponent<ClickUpDownButton>();
            var normalEnemyBookLong = trans.Find("NormalEnemyBookLong").gameObject;
            // Start state: the normal grid is shown and its tab displays the "Long" object in
            // place of its button, while the boss tab shows its clickable button; the two tab
            // lambdas below swap these four objects.
            bossEnemyBookBtn.gameObject.SetActive(true);
            bossEnemyBookLong.SetActive(false);
            normalEnemyBookBtn.gameObject.SetActive(false);
            normalEnemyBookLong.SetActive(true);
            enemyBook.transform.gameObject.SetActive(true);
            bossEnemyBook.transform.gameObject.SetActive(false);
            bossEnemyBookBtn.clickAction = () => 
            {
                // The grid still referenced is hidden before the field is reassigned, otherwise
                // the wrong grid would stay visible.
                currentEnemyBookGrid.transform.gameObject.SetActive(false);
                currentEnemyBookGrid = bossEnemyBook;
                currentEnemyBookGrid.transform.gameObject.SetActive(true);
                bossEnemyBookBtn.gameObject.SetActive(false);
                bossEnemyBookLong.SetActive(true);
                normalEnemyBookBtn.gameObject.SetActive(true);
                normalEnemyBookLong.SetActive(false);
            };
            normalEnemyBookBtn.clickAction = () => 
            {
                currentEnemyBookGrid.transform.gameObject.SetActive(false);
                currentEnemyBookGrid = enemyBook;
                currentEnemyBookGrid.transform.gameObject.SetActive(true);
                bossEnemyBookBtn.gameObject.SetActive(true);
                bossEnemyBookLong.SetActive(false);
                normalEnemyBookBtn.gameObject.SetActive(false);
                normalEnemyBookLong.SetActive(true);
            };

            // Fills the detail area with the first normal enemy, so BookEnemyDataList must hold at
            // least one entry when the panel is created.
            UpDateShow(ResourcesDataManager.Instance.BookEnemyDataList[0]);
        }

        public void UpDateShow(EnemyData data) 
        {
            // A Unity object converts to false when unassigned or destroyed, so the portrait falls
            // back to the regular Icon when no detailIcon is set.
            icon.sprite = data.detailIcon? data.detailIcon : data.Icon;
            nameText.SetByKey(data.Parameter.NameKey);
            descText.SetByKey(data.Parameter.DescriptionKey);
            detailText.SetByKey($"Detail_{data.Parameter.Name}");
            hpText.text = data.Parameter.damageableParameter.Hp.ToString();
            // Attack is shown as a range, e.g. MinAtk 3 and MaxAtk 7 display "3-7".
            atkText.text = $"{data.Parameter.damagerParameter.MinAtk}-{data.Parameter.damagerParameter.MaxAtk}";
            hitPointText.text = data.Parameter.lossHp.ToString();
            // The raw PDef and MDef values become a pip count through Def's level functions, while
            // the exact numbers go to the pop-up texts below.
            defAbility.SetAblilityLevel(Def.GetDefLevel(data.Parameter.damageableParameter.PDef));
            mDefAbility.SetAblilityLevel(Def.GetMDefLevel(data.Parameter.damageableParameter.MDef));
            defPopUiEvent.SetText(data.Parameter.damageableParameter.PDef.ToString());
            mDefPopUiEvent.SetText(data.Parameter.damageableParameter.MDef.ToString());
        }

        private class Ability
        {
            public Ability(Transform trans) 
            {
                objects=new List<GameObject>();
                // Only direct children carrying an Image count, in sibling order; other children
                // under the node are never toggled.
                for (int i = 0; i < trans.childCount; i++)
                {
                    if (trans.GetChild(i).GetComponent<Image>()) 
                    {
                        objects.Add(trans.GetChild(i).gameObject);
                    }
                }
            }
            /// <summary>
            /// Lights pips whose index is below level: level 2 over five pips lights indices 0 and
            /// 1, level 0 or below lights none, and a level at or above the count lights all.
            /// </summary>
            public void SetAblilityLevel(int level) 
            {
                for (int i = 0; i < objects.Count; i++)
                {
                    objects[i].SetActive(i<level);
                }
            }
            List<GameObject> objects;
        }
        class GridCell 
        {
            GameObject obj;
            ClickUpDownButton switchEnemy;
            GameObject lockObj;
            EnemyData data;
            Image icon;
            public GridCell(Transform transform) 
            {
                obj = transform.gameObject;
                switchEnemy = transform.GetComponent<ClickUpDownButton>();
                lockObj = transform.Find("Lock").gameObject;
                icon = transform.Find("Icon").GetComponent<Image>();
                switchEnemy.clickAction = ClickIcon;
            }
            public void UpdateEnemy(EnemyData enemyData) 
            {
                // Null marks an empty slot at the end of the last page, which is hidden instead of
                // shown.
                if (enemyData ==null)
                {
                    obj.SetActive(false);
                    return;
                }
                obj.SetActive(true);
                data = enemyData;
                bool isMeet;
                // Boss entries unlock when the level record with the matching id reports IsPassed;
                // a boss type not listed in the switch stays locked.
                if (enemyData is EnemyData_Map_Boss enemyData_Map_Boss) 
                {
                    switch (enemyData_Map_Boss) 
                    {
                        case EnemyData_Map_1_Boss _: isMeet = global::data.LocalLevelThing.LocalLevelDataDic.Get("New_Level_1-5").IsPassed; break;
                        case EnemyData_Map_2_Boss _: isMeet = global::data.LocalLevelThing.LocalLevelDataDic.Get("New_Level_2-5").IsPassed; break;
                        case EnemyData_Map_3_Boss _: isMeet = global::data.LocalLevelThing.LocalLevelDataDic.Get("New_Level_3-5").IsPassed; break;
                        case EnemyData_Map_4_Boss _: isMeet = global::data.LocalLevelThing.LocalLevelDataDic.Get("New_Level_4-5").IsPassed; break;
                        case global::data.EnemyData_Placia _: isMeet = global::data.LocalLevelThing.LocalLevelDataDic.Get("New_Level_5-3").IsPassed; break;
                        default: isMeet = false; break;
                    }
                    icon.sprite = enemyData_Map_Boss.bossIcon;
                }
                else 
                {
                    // Normal entries unlock by the enemy's Name through
                    // LocalEnemyThing.EnemyBookMeet and show their regular Icon.
                    isMeet = LocalEnemyThing.EnemyBookMeet(this.data.Name);
                    icon.sprite = this.data.Icon;
                }
                // A locked slot keeps its icon under the lock overlay but has its button component
                // disabled, so clicking it cannot change the detail area.
                switchEnemy.enabled = isMeet;
                lockObj.SetActive(!isMeet);
            }

            /// <summary>
            /// Uses the static singleton Instance rather than a stored panel reference, so it
            /// updates whichever panel is registered as the instance.
            /// </summary>
            void ClickIcon() 
            {
                Instance.UpDateShow(data);
            }
        }
        class EnemyBookGrid 
        {
            public Transform transform;
            List<GridCell> cells;
            int _currentPage;

            List<GameObject> activePageBtns;
            int pageSize => cells.Count;
            Dictionary<int, EnemyData[]> enemyDataDic;
            int CurrentPage 
            {
                get=>_currentPage;
                // Wraps around: below 0 lands on the last page and past the last page returns to
                // 0, e.g. with 3 pages, previous from page 0 gives page 2.
                set
                {
                    _currentPage = value;
                    if (_currentPage < 0) _currentPage = maxPage;
                    else if (_currentPage > maxPage) _currentPage = 0;
                }
            }

            int maxPage => enemyDataDic.Count-1;
            public EnemyBookGrid(Transform transform,List<EnemyData> BookEnemyDataList) 
            {
                this.transform = transform;
                Transform parent= transform.Find("CellParent");
                Transform PagePanel = transform.Find("PagePanel");
                cells = new List<GridCell>();
                activePageBtns=new List<GameObject>();
                enemyDataDic = new Dictionary<int, EnemyData[]>();
                parent.ForeachChild((int index,Transform child) =>{ cells.Add(new GridCell(child)); });
                int dataCount = BookEnemyDataList.Count;
                // With no pages yet the last index is -1, so the first increment below wraps to 0
                // and each later increment lands on the page just added; CurrentPage thus names
                // the newest page while filling.
                CurrentPage = 0;
                for (int i = 0; i < dataCount; i++)
                {
                    // A new page starts when i reaches the capacity of existing pages: 8 slots and
                    // 10 enemies give page 0 with entries 0-7 and page 1 holding entries 8-9 in
                    // slots 0 and 1, the other six slots null.
                    if (i >= pageSize * enemyDataDic.Count)
                    {
                        enemyDataDic.Add(enemyDataDic.Count, new EnemyData[pageSize]);
                        CurrentPage ++;
                    }
                    EnemyData data = BookEnemyDataList[i];
                    enemyDataDic[CurrentPage][i%pageSize] = data;
                }
                // The page-button prefab sits beside the grid under its parent and is cloned into
                // PagePanel once per page.
                var prefab = transform.parent.Find("PageBtn").gameObject;
                for (int i = 0; i < enemyDataDic.Count; i++)
                {
                    var btn= GameObject.Instantiate(prefab, PagePanel);
                    btn.SetActive(true);
                    var click = btn.GetComponent<ClickUpDownButton>();
                    activePageBtns.Add(btn.transform.Find("Active").gameObject);
                    // Copies the counter because a for-loop variable is shared by all iterations;
                    // capturing i directly would give every button the final count.
                    var index =i;
                    click.clickAction = (() =>
                    {
                        CurrentPage = index;
                        UpdatePage();
                    });
                }
                CurrentPage = 0;
                UpdatePage();
            }

            public void UpdatePreviousPage() 
            {
                CurrentPage -- ;
                UpdatePage();
            }

            public void UpdateNextPage() 
            {
                CurrentPage ++;
                UpdatePage();
            }

            /// <summary>
            /// Pushes each slot of the current page into its cell, null slots hiding their cell,
            /// then lights only the "Active" marker of the current page's button.
            /// </summary>
            void UpdatePage() 
            {
                for (int i = 0; i < enemyDataDic[CurrentPage].Length; i++)
                {
                    cells[i].UpdateEnemy(enemyDataDic[CurrentPage][i]);
                }
                for (int i = 0; i < activePageBtns.Count; i++)
                {
                    activePageBtns[i].SetActive(i == CurrentPage);
                }
            }
        }
        Image icon;
        TranslatorTextMeshPro nameText;
        TranslatorTextMeshPro descText;
        TranslatorTextMeshPro detailText;
        Ability defAbility;
        Ability mDefAbility;
        TextMeshProUGUI hpText;
        TextMeshProUGUI atkText;
        TextMeshProUGUI hitPointText;
        readonly DefPopUiEvent defPopUiEvent;
        readonly DefPopUiEvent mDefPopUiEvent;
        EnemyBookGrid currentEnemyBookGrid;

    }
}
