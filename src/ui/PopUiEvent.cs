/*
 * On hover, shows the shared pin with the translated text of the serialized key over this element
 * and adds the offset after placement (40 up by default). On exit, hides the pin.
 */
using data;
using Translator;
using UnityEngine;

namespace ui
{
    public class PopUiEvent : UiEvent
    {
        [SerializeField]
        protected string key;
        [SerializeField]
        protected Vector2 offset = new Vector2(0,40);

        bool isEnter;

        protected override void OnCursorEnter()
        {
            base.OnCursorEnter();
            PinTextMeshPro.Instance.NormalEnterAfterOffset(TranslateTerm_So.GetTermTrans(key), rectTransform,offset);
        }

        protected override void OnCursorExit()
        {
            base.OnCursorExit();
            PinTextMeshPro.Instance.Hide();
        }
    }
}
