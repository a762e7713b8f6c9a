using System;
using TMPro;

namespace data
{
    /// <summary>
    /// A serializable dictionary of the TextMeshPro font of each Language.
    /// </summary>
    [Serializable]
    public class TMP_FontAssetDic : SerializableDic<Translator.Language, TMP_FontAsset>
    {
    }
}
