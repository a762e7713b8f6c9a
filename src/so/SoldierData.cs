using data;
using soldier;
using UnityEngine;

namespace so
{
    /// <summary>
    /// One soldier kind, as a barracks tower, a summon or a hero skill brings it. The soldier
    /// prefab at Path carries this asset as its data.
    /// </summary>
    public class SoldierData : BaseCharacterData
    {
        /// <summary>
        /// The asset's name, which is also the soldier's pool id, e.g. the asset
        /// SO/Soldier/Soldier_Barbarian gives "Soldier_Barbarian".
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Resources path of the soldier prefab, e.g. "Prefab/Soldier/Soldier_Barbarian".
        /// </summary>
        public string Path;

        public SoldierParameter Parameter;

        public Sprite Icon;

        /// <summary>
        /// Seconds a summoned soldier lives after it is popped.
        /// </summary>
        public float DeadTime;

        /// <summary>
        /// Length in seconds of each animation state; every state the soldier plays needs an
        /// entry.
        /// </summary>
        public SerializableDic<SoldierState, float> StateTimeDic = new SerializableDic<SoldierState, float>();
    }
}
