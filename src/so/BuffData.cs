using data;
using UnityEngine;

namespace so
{
    /// <summary>
    /// The parameters of one buff, loaded from SO/Buff and keyed by its asset name, which is the
    /// buff's class name. The had* flags say which of the groups the buff applies.
    /// </summary>
    [CreateAssetMenu(fileName = "BuffData", menuName = "Data/BuffData", order = 4)]
    public class BuffData : ScriptableObject
    {
        /// <summary>
        /// The asset's name, e.g. the asset SO/Buff/Buff_Medusa_Stone gives "Buff_Medusa_Stone".
        /// </summary>
        public string Name => name;

        public bool hadDefend;
        public bool hadAtk;

        public DamagerBuffParameter DamagerBuffParameter = new DamagerBuffParameter();
        public DefendBuffParameter DefendBuffParameter = new DefendBuffParameter();
        public AtkBuffParameter AtkBuffParameter = new AtkBuffParameter();
        public MoveBuffParameter MoveBuffParameter = new MoveBuffParameter();
    }
}
