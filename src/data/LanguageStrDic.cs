using System;

namespace data
{
    /// <summary>
    /// A serializable dictionary of every Language's text of one term.
    /// </summary>
    [Serializable]
    public class LanguageStrDic : SerializableDic<Translator.Language, string>
    {
    }
}
