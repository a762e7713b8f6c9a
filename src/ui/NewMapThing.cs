using data;
using game.manager;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// A card in the new-thing list for something the level introduces; clicking it opens the
    /// thing's introduction.
    /// </summary>
    public class NewMapThing : ClickUpDownButton
    {
        private Image icon;
        private NewThingData data;

        protected override void Awake()
        {
            base.Awake();
            icon = transform.Find("Icon").GetComponent<Image>();
        }

        public static NewMapThing LoadNewMapThing()
        {
            return Loader.ResourceLoadGameObj<NewMapThing>("Prefab/Other/Items/NewMapThing");
        }

        public void SetData(NewThingData data)
        {
            this.data = data;
            icon.sprite = data.Icon;
        }

        protected override void OnCursorClick()
        {
            base.OnCursorClick();
            GameUi_NewLevelThingPanel.Instance.Show(data);
        }
    }
}
