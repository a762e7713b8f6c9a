using System;
using UnityEngine;

namespace data
{
    /// <summary>
    /// A serializable dictionary of the Text font of each Language.
    /// </summary>
    [Serializable]
    public class FontDic : SerializableDic<Translator.Language, Font>
    {
    }
}
