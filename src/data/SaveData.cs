/*
 * An empty generic serializable type whose type parameter must have a parameterless constructor.
 */
using UnityEngine;

namespace data
{
    [System.Serializable]
    public class SaveData<T> where T : new()
    {
    }
}
