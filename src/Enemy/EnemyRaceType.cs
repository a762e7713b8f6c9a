using UnityEngine;


namespace Enemy
{
    /// <summary>
    /// 怪物的种族类型
    /// </summary>
    public enum EnemyRaceType
    {
        /// <summary>
        /// The member order sets the integer values, so inserting members shifts any stored or
        /// serialised values.
        /// </summary>
        Goblin,           //哥布林
        Orc,              //兽人
        Mouse             //米斯拉特
    }
}
