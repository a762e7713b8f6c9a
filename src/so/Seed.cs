using UnityEngine;

namespace so
{
    /// <summary>
    /// A seed item, listed in RefrenceSO.SeedList.
    /// </summary>
    [CreateAssetMenu(fileName = "Seed", menuName = "Data/Seed", order = 20)]
    public class Seed : ScriptableObject
    {
    }
}
