using Enemy;
using UnityEngine;

namespace so
{
    /// <summary>
    /// One enemy kind, loaded from SO/Enemy and keyed by its asset name.
    /// </summary>
    [CreateAssetMenu(fileName = "EnemyData", menuName = "Data/EnemyData", order = 3)]
    public class EnemyData : BaseCharacterData
    {
        /// <summary>
        /// The asset's name, e.g. the asset SO/Enemy/Slime gives "Slime".
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Resources path of the enemy prefab, e.g. "Prefab/Enemy/Slime"; the enemy is pooled
        /// under Name.
        /// </summary>
        public string Path;

        /// <summary>
        /// 列表图标
        /// </summary>
        public Sprite Icon;

        /// <summary>
        /// 详情大图，没有时用Icon
        /// </summary>
        public Sprite detailIcon;

        public EnemyParameter Parameter = new EnemyParameter();
    }
}
