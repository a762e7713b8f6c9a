/*
 * Serializable data shapes for a term list. Each Term has a key and a list of pairs, each pairing
 * a language name, stored as a plain string, with its text.
 */
using System.Collections.Generic;

namespace Translator {
  public class Translator_Json {
    public List<Term> TermList; //Term列表
  }
}

namespace Translator {
  //翻译内容
  [System.Serializable]
  public class Term {
    public string Key;
    public List<LanguageData> languageDataList;
  }
}

namespace Translator {
  //对应的语言
  [System.Serializable]
  public class LanguageData {
    public string Language;
    public string Str;
  }
}
