using data;
using TMPro;
using tool;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// A speech bubble over an object of the world: the child "Content" is placed where the
    /// camera shows the object, with the text in "Content/Text".
    /// </summary>
    public class WorldBubble_Panel : SingletonPanel<WorldBubble_Panel>
    {
        public override LayerType TargetLayerType => LayerType.StaticUi;

        private readonly RectTransform content;
        private readonly TextMeshProUGUI text;

        public static WorldBubble_Panel Load()
        {
            return Create(RefrenceSO.Instance.WorldBubblePinTextObj);
        }

        public WorldBubble_Panel(Transform trans) : base(trans)
        {
            content = trans.Find("Content").GetComponent<RectTransform>();
            text = content.Find("Text").GetComponent<TextMeshProUGUI>();
        }

        public void ShowBubble(GameObject target, string str)
        {
            Show();
            text.text = str;
            content.anchoredPosition = UiTool.WorldToUiPos(LayerPanel.Panel_Font, target.transform.position);
        }
    }
}
