/*
 * Buy-and-skill button for one camp, shown in world space on the tower UI panel. SetCamp must run
 * before anything else, because it fills every field that CoinUpdate, OnMax and the tooltip
 * methods read. The object listens to the scene's LevelCoinUpdate event from Awake until OnDestroy
 * and grays the buy icon when coins fall below the price. OnMax swaps the buy button for the skill
 * button. Hover shows the soldier's parameter tooltip, and isShow tracks that tooltip so it is
 * hidden only when this object opened it.
 */
using game.manager;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using other;
using plug;
using so;
using Screen = data.Screen;

namespace ui
{
    public class CampUi : MonoBehaviour
    {
        //价格
        private int price;
        //图标
        private Image icon;
        private Camp camp;
        private SoldierData bigSoldierData;
        //按键
        private ClickUpDownButton clickButton;
        //技能按钮
        private ClickUpDownButton skillButton;
        //标签
        private TextMeshProUGUI priceText;
        //是否显示
        private bool isShow;

        /// <summary>
        /// Gets a CampUi from the prefab path through Loader. The caller then configures it with
        /// SetCamp.
        /// </summary>
        public static CampUi Lode()
        {
            return Loader.ResourceLoadGameObj<CampUi>("Prefab/Other/Items/CampUi");
        }


        private void Awake()
        {
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("LevelCoinUpdate", CoinUpdate);

        }

        private void OnDestroy()
        {

            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("LevelCoinUpdate", CoinUpdate);
        }

        /// <summary>
        /// Finds children by name: "Btn" and "Skill", each with an "Icon", and "Price" under Btn.
        /// Both icons show the soldier's sprite. The caller supplies the click action, and hover
        /// goes to PointEnter and PointExit. CoinUpdate runs once with the current coin so the gray
        /// state is right from the start. The whole object and the skill button both end hidden.
        /// </summary>
        public void SetCamp(Camp camp, int price, SoldierData soldierData, Vector3 uiPos, UnityAction click)
        {
            this.camp = camp;
            this.price = price;
            bigSoldierData = soldierData;
            clickButton = transform.Find("Btn").GetComponent<ClickUpDownButton>();
            icon = clickButton.transform.Find("Icon").GetComponent<Image>();
            skillButton = transform.Find("Skill").GetComponent<ClickUpDownButton>();
            skillButton.transform.Find("Icon").GetComponent<Image>().sprite =bigSoldierData.Icon;
            priceText = clickButton.transform.Find("Price").GetComponent<TextMeshProUGUI>();
            clickButton.clickAction = click;
            clickButton.enterAction = PointEnter;
            clickButton.exitAction = PointExit;
            icon.sprite = bigSoldierData.Icon;
            priceText.text = price.ToString();
            transform.SetParent(Mono_Singleton<GameWorldUiManager>.Instance.Tower_Ui_Panel);
            transform.position = uiPos;
            CoinUpdate(Class_Singleton<CoinManager>.Instance.CurrentCoin);
            skillButton.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        //金币变动更新
        private void CoinUpdate(int coin)
        {

            // After OnMax, coin changes no longer touch the icon; OnMax has already reset it to
            // the default material.
            if (camp.isMax)
                return;
            //不足以投入时变灰
            bool active = coin >= price;
            // The test is inclusive. With a price of 120, 100 coins gives the gray material, and
            // 120 or more gives the default.
            icon.material = active ? Class_Singleton<MaterialManager>.Instance[VisualState.Default] : Class_Singleton<MaterialManager>.Instance[VisualState.Gray];
        }

        /// <summary>
        /// The buy button under the pointer is deactivated here, so the tooltip is hidden
        /// explicitly rather than waiting for an exit event.
        /// </summary>
        public void OnMax()
        {
            icon.material = Class_Singleton<MaterialManager>.Instance[VisualState.Default];
            skillButton.gameObject.SetActive(true);
            clickButton.gameObject.SetActive(false);
            HidePinText();
        }

        //鼠标经过显示炮塔标签
        public void PointEnter()
        {
            isShow = true;
            // The tooltip is pinned 50 units above the buy button's rect.
            PinTextMeshPro.Instance.NormalEnterByKey(bigSoldierData.Parameter, clickButton.rectTransform, new Vector2(0, 50));
        }

        //鼠标退出
        public void PointExit()
        {
            HidePinText();
        }

        protected void HidePinText()
        {
            if (isShow)
            {
                PinTextMeshPro.Instance.Hide();
                isShow = false;
            }
        }

        /// <summary>
        /// Hiding the object also removes any tooltip it opened.
        /// </summary>
        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
            if (!active)
            {
                HidePinText();
            }
        }
    }
}
