using System;
using System.Collections.Generic;
using UnityEngine;

namespace data
{
    /// <summary>
    /// A Dictionary that Unity can serialize: the entries are written to two parallel lists before
    /// serializing and added back from them after. Keys and Values are lists taken from the
    /// entries, so they can be indexed (Keys[i] goes with Values[i]).
    /// </summary>
    [Serializable]
    public class SerializableDic<K, V> : Dictionary<K, V>, ISerializationCallbackReceiver
    {
        [SerializeField] private List<K> keys = new List<K>();
        [SerializeField] private List<V> values = new List<V>();

        public new List<K> Keys => new List<K>(base.Keys);

        public new List<V> Values => new List<V>(base.Values);

        /// <summary>
        /// A new dictionary with the same entries; the values themselves are not copied.
        /// </summary>
        public SerializableDic<K, V> Copy()
        {
            SerializableDic<K, V> copy = new SerializableDic<K, V>();
            foreach (KeyValuePair<K, V> pair in this)
            {
                copy.Add(pair.Key, pair.Value);
            }
            return copy;
        }

        public void OnBeforeSerialize()
        {
            keys.Clear();
            values.Clear();
            foreach (KeyValuePair<K, V> pair in this)
            {
                keys.Add(pair.Key);
                values.Add(pair.Value);
            }
        }

        /// <summary>
        /// Adds the listed entries without clearing first, so entries that were filled in directly
        /// (a JSON object read into the dictionary) stay.
        /// </summary>
        public void OnAfterDeserialize()
        {
            for (int i = 0; i < keys.Count; i++)
            {
                this[keys[i]] = values[i];
            }
        }
    }
}
