/*
 * A TextMeshPro UI text that, on Awake, takes its font from the current language's entry in the
 * shared TextMeshPro font table and turns word wrapping on.
 */
using so;
using TMPro;
using UnityEngine;

namespace Translator
{
    public class LanguageTextMeshProUGUI : TextMeshProUGUI
    {

        protected override void Awake()
        {
            base.Awake();
            ChangeLang();
            base.enableWordWrapping = true;
        }

        public void ChangeLang()
        {
            base.font = TranslateTerm_So.Instance.TMP_FontAssetDic[TranslateTerm_So.CurLang];
        }
    }
}
