using game.manager;
using so;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// A card in the new-thing list for an enemy met for the first time; clicking it opens the
    /// enemy's introduction.
    /// </summary>
    public class NewEnemyThing : ClickUpDownButton
    {
        private Image icon;
        private EnemyData data;

        protected override void Awake()
        {
            base.Awake();
            icon = transform.Find("Icon").GetComponent<Image>();
        }

        public static NewEnemyThing LoadNewEnemyThing()
        {
            return Loader.ResourceLoadGameObj<NewEnemyThing>("Prefab/Other/Items/NewEnemyThing");
        }

        public void SetData(EnemyData data)
        {
            this.data = data;
            icon.sprite = data.Icon;
        }

        protected override void OnCursorClick()
        {
            base.OnCursorClick();
            GameUi_NewEnemyThing_Panel.Instance.Show(data);
        }
    }
}
