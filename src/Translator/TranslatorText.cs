/*
 * Binds a legacy UI Text to a term key and shows that term in the current language, using the font
 * set for that language. It redraws when enabled and when TranslateTerm_So.ChangeLanguage calls
 * ChangeLang. The search members pick or create the key from the term table, and because terms is
 * static, every instance shares one search result list.
 */
using so;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Translator
{
    [RequireComponent(typeof(Text))]
    public class TranslatorText : MonoBehaviour
    {
        private Text _text;

        /// <summary>
        /// Fetches the Text once and caches it; RequireComponent keeps one on the object.
        /// </summary>
        public Text text => _text == null ? _text = GetComponent<Text>() : _text;

        [SerializeField]
        private string key;

        public string textString
        {
            get
            {
                return text.text;
            }
            private set
            {
                text.text = value;
            }
        }

        /// <summary>
        /// Looked up anew on each access, so a key changed at runtime takes effect on the next
        /// read.
        /// </summary>
        public Translate_Term term => TranslateTerm_So.GetLanguageTerm(key);

        private string translateText => TranslateTerm_So.GetTermTrans(key);

        protected void OnEnable()
        {
            ChangeLang();
        }

        /// <summary>
        /// Uses GetTermTrans, which has no default-language fallback and gives null for an unknown
        /// key; ChangeLang applies the fallback instead.
        /// </summary>
        public void SetByKey(string term_Key)
        {
            key = term_Key;
            textString = translateText;
        }

        public void SetText(string str)
        {
            textString = str;
        }

        public void ChangeLang()
        {
            ChangeLang(TranslateTerm_So.CurLang);
        }

        public void ChangeLang(Language language)
        {
            text.font = TranslateTerm_So.Instance.fontDic[language];
            textString = GetCurLangStr(language);
        }

        /// <summary>
        /// An unknown key gives "", and an empty entry falls back to the default language. For
        /// example, with ru empty and default en, the en string is shown.
        /// </summary>
        string GetCurLangStr(Language language)
        {
            if (term == null) return "";

            if (string.IsNullOrEmpty(term.dic[language])) return term.dic[TranslateTerm_So.DefaultLang];

            return term.dic[language];
        }

        #region U3D方

        public string searchKey;
        public static List<Translate_Term> terms;
        void SearchKey()
        {
            terms = TranslateTerm_So.GetSearchTerm(searchKey);
        }
        /// <summary>
        /// An existing key is only bound, and the search state is kept. A new key is added with
        /// empty strings and bound, and the search is cleared.
        /// </summary>
        void AddTerm()
        {
            if (string.IsNullOrEmpty(searchKey))
                return;
            if (TranslateTerm_So.Instance.ContainsKey(searchKey))
            {
                key = searchKey;
                return;
            }

            TranslateTerm_So.Instance.AddKey(searchKey);
            key = searchKey;
            terms = null;
            searchKey = null;
        }
        /// <summary>
        /// Binds the first search result and clears the shared search state.
        /// </summary>
        void SetTerm()
        {
            if (terms == null || terms.Count == 0)
                return;
            key = terms[0].key;
            terms = null;
            searchKey = null;
        }
        void TranslateTerm()
        {
            if(term!=null)
            TranslateTerm_So.TranslateKey(term,this);
        }
        #endregion
    }
}
