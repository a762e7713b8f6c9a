/*
 * A translatable entry made of a key, a description and one string per Language value. Both
 * constructors first put an empty string under every Language value, so a lookup by any language
 * finds an entry. The config constructor then copies in the config term's strings through Update.
 */
using cfg.translate;
using data;

namespace Translator
{
    [System.Serializable]
    public class Translate_Term
    {
        public string key;
        public string desc;

        public LanguageStrDic dic;

        public Translate_Term(string key)
        {
            this.key = key;

            dic = new LanguageStrDic();

            foreach (Language lang in  System.Enum.GetValues(typeof(Language)))
            {
                dic.Add(lang,"");
            }
        }

        public Translate_Term(cfg.translate.Translate_Term term)
        {
            key = term.Key;

            desc = term.Desc;

            dic = new LanguageStrDic();

            foreach (Language lang in  System.Enum.GetValues(typeof(Language)))
            {
                dic.Add(lang,"");
            }
            Update(term);
        }

        /// <summary>
        /// Always overwrites desc, but overwrites a language string only when the config's field
        /// for it is non-empty, so a blank config field keeps the current text. For example, with
        /// dic[en]="Start" and a config En of "", dic[en] stays "Start". Language values outside
        /// the six cases are left as they are.
        /// </summary>
        public void Update(cfg.translate.Translate_Term term)
        {
            desc = term.Desc;

            foreach (Language lang in  System.Enum.GetValues(typeof(Language)))
            {
                switch (lang)
                {
                    case Language.cn:
                        if (!string.IsNullOrEmpty(term.Cn))
                        {
                            dic[lang] = term.Cn;
                        }

                        break;

                    case Language.en:
                        if (!string.IsNullOrEmpty(term.En))
                        {
                            dic[lang] = term.En;
                        }

                        break;

                    case Language.ja:
                        if (!string.IsNullOrEmpty(term.Ja))
                        {
                            dic[lang] = term.Ja;
                        }

                        break;

                    case Language.tw:
                        if (!string.IsNullOrEmpty(term.Tw))
                        {
                            dic[lang] = term.Tw;
                        }

                        break;

                    case Language.ru:
                        if (!string.IsNullOrEmpty(term.Ru))
                        {
                            dic[lang] = term.Ru;
                        }

                        break;

                    case Language.sp:
                        if (!string.IsNullOrEmpty(term.Sp))
                        {
                            dic[lang] = term.Sp;
                        }

                        break;
                }
            }
        }
    }
}
