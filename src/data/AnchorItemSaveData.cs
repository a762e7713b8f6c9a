using System;
using UnityEngine;

namespace data
{
    /// <summary>
    /// A placed item as SaveLoad_AnchorItem saves it: its save key and its centre.
    /// </summary>
    [Serializable]
    public class AnchorItemSaveData
    {
        public string typeName;
        public Vector3 position;
    }
}
