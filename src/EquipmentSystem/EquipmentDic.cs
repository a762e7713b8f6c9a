/*
 * Picks one equipment asset at random, where each entry's int is its percent chance out of 100.
 */
using UnityEngine;
using data;
using so;

namespace EquipmentSystem
{
    [System.Serializable]
    public class EquipmentDic : SerializableDic<EquipmentSo, int>
    {
        /// <summary>
        /// Rolls 0 to 99 and walks the entries, summing weights, until the sum passes the roll.
        /// With weights 30 and 50, rolls 0-29 give the first entry, 30-79 the second, and 80-99
        /// give null.
        /// </summary>
        public static EquipmentSo GetRandomEquipment(EquipmentDic equipmentDic)
        {
            int seed = UnityEngine.Random.Range(0, 100);
            int current = 0;
            for(int i = 0; i < equipmentDic.Count; i++)
            {
                current += equipmentDic.Values[i];
                if(seed < current)
                {
                    return equipmentDic.Keys[i];
                }
            }
            return null;
        }
    }
}
