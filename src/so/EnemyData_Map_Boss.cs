using UnityEngine;

namespace so
{
    /// <summary>
    /// A map's boss. It goes into the boss book when its id is below -1000 and counts as met once
    /// its map's boss level is passed.
    /// </summary>
    public class EnemyData_Map_Boss : EnemyData
    {
        /// <summary>
        /// 图鉴中的Boss图标
        /// </summary>
        public Sprite bossIcon;
    }
}
