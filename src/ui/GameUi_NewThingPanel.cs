/*
 * Keeps a list of small notice items under the "List" child, drawn on the StaticUi layer. Enemy
 * notices and map notices each come from their own loader, get their data, and are parented into
 * the list. The public level overload first destroys every existing item, then adds one map notice
 * per NewThingData entry of the level.
 */
using System;
using data;
using Enemy;
using item;
using UnityEngine;
using so;

namespace ui
{
    public class GameUi_NewThingPanel : SingletonPanel<GameUi_NewThingPanel>
    {
        RectTransform listRect;

        public override LayerType TargetLayerType
        {
            get => LayerType.StaticUi;
        }

        public static GameUi_NewThingPanel Load()
        {
            return Create(RefrenceSO.Instance.GameUi_NewThingPanel);
        }
        public GameUi_NewThingPanel(Transform trans) : base(trans)
        {
            listRect = transform.Find("List").GetComponent<RectTransform>();
        }
        /// <summary>
        /// Adds one enemy notice without clearing the list, so repeated calls stack entries.
        /// </summary>
        public void PopEnemyNewThingItem(BaseEnemy enemy)
        {
            var i = NewEnemyThing.LoadNewEnemyThing();
            NewThingData data = new();
            data.Icon = enemy.data.detailIcon;
            data.Name = enemy.TempParameter.Name;
            // The item is filled from the enemy's data object.
            i.SetData(enemy.data);
            // SetParent keeps the world position by default, so scale is reset to one and local z
            // is set to 0 so the item sits flat inside the list.
            i.transform.SetParent(listRect);
            i.transform.localScale = Vector3.one;
            i.transform.localPosition = new Vector3(i.transform.localPosition.x, i.transform.localPosition.y, 0);
        }

        private void PopLevelNewThingItem(NewThingData newThingData)
        {
            var i = NewMapThing.LoadNewMapThing();
            i.SetData(newThingData);
            i.transform.SetParent(listRect);
            i.transform.localScale = Vector3.one;
            i.transform.localPosition = new Vector3(i.transform.localPosition.x, i.transform.localPosition.y, 0);
        }

        public void PopLevelNewThingItem(LevelScriptObj levelScriptObj)
        {
            // Clears every existing item first so the list shows only this level's entries.
            // Destroy takes effect at the end of the frame.
            for (int i = listRect.childCount-1; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(listRect.GetChild(i).gameObject);
            }
            // Adds one item per entry, in the order of NewThingDatas.
            foreach (var newThingData in levelScriptObj.NewThingDatas)
            {
                PopLevelNewThingItem(newThingData);
            }
        }
    }
}
