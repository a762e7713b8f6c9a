using UnityEngine;

namespace so
{
    /// <summary>
    /// Base of the data of every character a summon or a spawn can bring (SoldierData,
    /// EnemyData), so one list can hold both.
    /// </summary>
    public class BaseCharacterData : ScriptableObject
    {
    }
}
