using UnityEngine;

namespace so
{
    /// <summary>
    /// A fruit item, listed in RefrenceSO.FruitList.
    /// </summary>
    [CreateAssetMenu(fileName = "Fruit", menuName = "Data/Fruit", order = 21)]
    public class Fruit : ScriptableObject
    {
    }
}
