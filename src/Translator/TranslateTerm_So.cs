/*
 * Holds the shared translation data: the term table keyed by string, the current and default
 * language, and per-language font tables for legacy and TextMeshPro text. Components read it
 * through the static accessors on Instance. ChangeLanguage sets the current language, raises the
 * "ChangeLanguage" event, and then makes each loaded text component it finds redraw. TranslateKey
 * fills a term's empty language entries through web translation requests, and TranslateAll does
 * this for every term in turn.
 */
using DG.Tweening;
using so;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using cfg.translate;
using data;
using UniRx.Async;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Translator
{
    public class TranslateTerm_So : SingletonSo<TranslateTerm_So>
    {
        public TextAsset  jsonText;

        [SerializeField] private Language curLang;
        [SerializeField] private Language defaultLang;

        public FontDic fontDic;
        public TMP_FontAssetDic TMP_FontAssetDic;

        [SerializeField] private TermDic term_dic;

        public static TermDic Term_Dic => Instance.term_dic;

        public static Language CurLang => Instance.curLang;
        
        public static Language DefaultLang => Instance.defaultLang;

        /// <summary>
        /// The text components check ContainsKey or Term_Dic.ContainsKey before using this indexer.
        /// </summary>
        public Translate_Term this[string key] => term_dic[key];

        public void UpdateTerm()
        {
            
        }

        public void UpdateDialog(string path)
        {
           
        }

        private string searchKey;
        List<Translate_Term> terms;
        public void SearchKey()
        {
            terms = GetSearchTerm(searchKey);
        }

        /// <summary>
        /// Case-insensitive substring match over all keys. A null or empty query gives null, and no
        /// match gives an empty list. For the query "BTN", the keys "btn_ok" and "Start_Btn" both
        /// match.
        /// </summary>
        public static List<Translate_Term> GetSearchTerm(string keyName)
        {
            List<Translate_Term> strings = new List<Translate_Term>();

            if (string.IsNullOrEmpty(keyName)) return null;

            foreach (string key in Instance.term_dic.Keys.Where(key => key.ToLower().Contains(keyName.ToLower())))
            {
                strings.Add(Instance.term_dic[key]);
            }

            return strings;
        }

        /// <summary>
        /// curLang is set before the refresh calls because each ChangeLang reads CurLang. The
        /// components are gathered before the event fires, and the event is raised before any of
        /// them update. Only active objects are found, so disabled TranslatorText and
        /// TranslatorTextMeshPro catch up through their own OnEnable.
        /// </summary>
        public void ChangeLanguage(Language lang)
        {
            curLang = lang;

            LanguageTextMeshProUGUI[] TranslateTextMeshProUGUIs =
                Object.FindObjectsOfType<LanguageTextMeshProUGUI>();
            TranslatorText[] TranslateTexts = Object.FindObjectsOfType<TranslatorText>();
            TranslatorTextMeshPro[] TranslateTextMeshPros = Object.FindObjectsOfType<TranslatorTextMeshPro>();

            BaseEvent<EventCenter>.Instance.EventTrigger("ChangeLanguage");

            foreach (var textMesh in TranslateTextMeshProUGUIs)
            {
                textMesh.ChangeLang();
            }

            foreach (var textMesh in TranslateTexts)
            {
                textMesh.ChangeLang();
            }

            foreach (var textMesh in TranslateTextMeshPros)
            {
                textMesh.ChangeLang();
            }
        }

        public bool ContainsKey(string key)
        {
            return term_dic.ContainsKey(key);
        }

        /// <summary>
        /// Adds a term whose every language string is empty; the text components call ContainsKey
        /// before this.
        /// </summary>
        public void AddKey(string key)
        {
            term_dic.Add(key, new Translate_Term(key));
        }

        /// <summary>
        /// Being async void, this cannot be awaited by its caller. Each term's requests finish
        /// before the next term starts, so only one term is in flight at a time.
        /// </summary>
        public async void TranslateAll()
        {
            foreach (var term in Term_Dic.Values)
            {
                await TranslateKey(term);
            }
        }

        /// <summary>
        /// Returns at once when no language entry is empty. Otherwise the first non-empty entry in
        /// key order becomes the source, and one request is started for each empty entry, all
        /// awaited together. Each callback writes its result into its own entry. For cn="你好",
        /// en="Hello", ja="", the source is whichever of cn or en is enumerated first, and only ja
        /// is requested.
        /// </summary>
        public static async Task TranslateKey(Translate_Term term)
        {
            List<UniTask> tasks = new List<UniTask>();

            Language sourceLang = CurLang;
            if (!term.dic.Keys.Any(lang => string.IsNullOrEmpty(term.dic[lang]))) return;

            foreach (Language lang in term.dic.Keys.Where(lang => !string.IsNullOrEmpty(term.dic[lang])))
            {
                sourceLang = lang;
                break;
            }

            foreach (Language key in term.dic.Keys)
            {
                Language targetLang = key;
                if (string.IsNullOrEmpty(term.dic[key]))
                {
                    tasks.Add(Translator.Do(sourceLang, targetLang, term.dic[sourceLang],
                        delegate(string s) { term.dic[targetLang] = s; }));
                }
            }

            await UniTask.WhenAll(tasks);
        }

        /// <summary>
        /// Redraws the given text only after all of the term's requests finish; being async void,
        /// it returns to its caller before they do.
        /// </summary>
        public static async void TranslateKey(Translate_Term term, TranslatorText text)
        {
            await TranslateKey(term);
            text.ChangeLang();
        }
        
        public static async void TranslateKey(Translate_Term term, TranslatorTextMeshPro text)
        {
            await TranslateKey(term);
            text.ChangeLang();
        }

        /// <summary>
        /// Returns the current-language string with no fallback to the default language, so an
        /// empty entry comes back as "". A null, empty or unknown key gives null.
        /// </summary>
        public static string GetTermTrans(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;

            if (Term_Dic.ContainsKey(key))
            {
                return Instance[key].dic[CurLang];
            }

            return null;
        }

        /// <summary>
        /// Same null rules as GetTermTrans, but returns the whole term.
        /// </summary>
        public static  Translate_Term GetLanguageTerm(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;

            if (Term_Dic.ContainsKey(key))
            {
                return Instance[key];
            }

            return null;
        }

        /// <summary>
        /// Rebuilds fontDic with a null font for every Language value, discarding any fonts already
        /// assigned.
        /// </summary>
        public void AddLangFont()
        {
            fontDic = new FontDic();
            foreach (Language lang in  System.Enum.GetValues(typeof(Language)))
            {
                fontDic.Add(lang, null);
            }
        }

        /// <summary>
        /// Adds a "Language" term that holds each language's own name, written in that language.
        /// </summary>
        private void AddLanguageDic()
        {
            term_dic.Add("Language", new Translate_Term("Language"));
            term_dic["Language"].dic[Language.cn] = "简体中文";
            term_dic["Language"].dic[Language.en] = "English";
            term_dic["Language"].dic[Language.ja] = "日本語";
            term_dic["Language"].dic[Language.tw] = "繁體中文";
            term_dic["Language"].dic[Language.ru] = "русский";
            term_dic["Language"].dic[Language.sp] = "Español";
        }
    }
}
