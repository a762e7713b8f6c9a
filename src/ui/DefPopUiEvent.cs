/*
 * On cursor enter, runs any click action, then pins a tooltip built from the translated key, the
 * stored text and a percent sign.
 */
using Translator;

namespace ui
{
    public class DefPopUiEvent : PopUiEvent
    {
        string text;
        public void SetText(string text)
        {
            this.text = text;
        }
        protected override void OnCursorEnter()
        {
            // 是否有点击行为
            clickAction?.Invoke();
            PinTextMeshPro.Instance.NormalEnterAfterOffset(TranslateTerm_So.GetTermTrans(key) + " " + text + '%', rectTransform, offset);
        }
    }
}
