using System;

namespace data
{
    /// <summary>
    /// A serializable dictionary of every translation term by its key.
    /// </summary>
    [Serializable]
    public class TermDic : SerializableDic<string, Translator.Translate_Term>
    {
    }
}
