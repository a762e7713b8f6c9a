using System.Collections.Generic;
using data;
using Translator;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The level map's world map, shown on the bottom layer as soon as it loads, under every
    /// other panel. Each child of "Cities" is a level, named by its id (New_Level_1-1 ...) and
    /// in the order the levels are played: a city opens when it is the first one or the city
    /// before it is passed, and clicking an open city shows that level's HomeUi_Level_Panel. A
    /// city's "Lock" shows while it is closed and its "Passed" once it is passed. The buttons
    /// open the illustrated book and the home menu (the scene's props open the hero, tower and
    /// talent panels).
    /// </summary>
    public class LevelMapUi_WorldMap_Panel : SingletonPanel<LevelMapUi_WorldMap_Panel>
    {
        private const string cityKey = "Ui_Pop_WorldMapPanel_City";

        private readonly List<City> cities = new List<City>();

        public override LayerType TargetLayerType => LayerType.Buttom;

        public static LevelMapUi_WorldMap_Panel Load()
        {
            LevelMapUi_WorldMap_Panel panel = Create(RefrenceSO.Instance.LevelMapUi_WorldMapPanelObj);
            panel.Show();
            return panel;
        }

        public LevelMapUi_WorldMap_Panel(Transform trans) : base(trans)
        {
            Transform citiesTrans = trans.Find("Cities");
            for (int i = 0; i < citiesTrans.childCount; i++)
            {
                City preCity = i == 0 ? null : cities[i - 1];
                cities.Add(new City(citiesTrans.GetChild(i), preCity));
            }

            trans.Find("BookBtn").GetComponent<ClickUpDownButton>().clickAction = () => { GameUi_IllustratedPanel.Instance.Show(); };
            trans.Find("SettingBtn").GetComponent<ClickUpDownButton>().clickAction = () => { HomeUi_SettingPanel.Instance.Show(); };
        }

        protected override void OnShowAction()
        {
            foreach (City city in cities)
            {
                city.UpdateState();
            }
        }

        private class City
        {
            private readonly string levelId;
            private readonly City preCity;
            private readonly ClickUpDownButton btn;
            private readonly GameObject lockObj;
            private readonly GameObject passedObj;
            private bool isOpen;

            public City(Transform transform, City preCity)
            {
                levelId = transform.name;
                this.preCity = preCity;
                lockObj = transform.Find("Lock").gameObject;
                passedObj = transform.Find("Passed").gameObject;
                btn = transform.GetComponent<ClickUpDownButton>();
                btn.clickAction = Click;
                btn.enterAction = Enter;
                btn.exitAction = Exit;
            }

            private bool IsPassed => LocalLevelThing.LocalLevelDataDic.Get(levelId).IsPassed;

            public void UpdateState()
            {
                isOpen = preCity == null || preCity.IsPassed;
                lockObj.SetActive(!isOpen);
                passedObj.SetActive(IsPassed);
            }

            private void Click()
            {
                if (!isOpen) return;
                HomeUi_Level_Panel.Instance.ShowLevel(levelId);
            }

            /// <summary>
            /// The level's number, the third part of its id ("1-3" of New_Level_1-3).
            /// </summary>
            private void Enter()
            {
                PinTextMeshPro.Instance.NormalEnter(TranslateTerm_So.GetTermTrans(cityKey) + " " + levelId.Split('_')[2], btn.rectTransform, new Vector2(0, 40));
            }

            private void Exit()
            {
                PinTextMeshPro.Instance.Hide();
            }
        }
    }
}
