using Enemy;
using plug;
using UnityEngine;

namespace data
{
    /// <summary>
    /// An enemy's detail: its picture, hp of the current handle, attack, defences and the core hp
    /// it costs.
    /// </summary>
    public class EnemyDetail : DetailData
    {
        public BaseEnemy Enemy { get; }

        public EnemyDetail(BaseEnemy enemy)
        {
            Enemy = enemy;
        }

        public EnemyDamageable EnemyDamageable => Enemy.enemyDamageable;

        /// <summary>
        /// The handle hits go to now (a bone enemy's bone while it stands).
        /// </summary>
        public DamageableHandle CurDamageableHandle => EnemyDamageable.CurDamageableHandle;

        public CauseDamager causeDamager => Enemy.enemyDamager.normalCauseDamager;

        public int curHp => CurDamageableHandle.CurHp;

        public int maxHp => CurDamageableHandle.MaxHp;

        /// <summary>
        /// The enemy's own parameters (lossHp, deadCoin ...).
        /// </summary>
        public EnemyParameter parameter => Enemy.TempParameter;

        public override string NameKey => Enemy.NameKey;

        /// <summary>
        /// The detail picture, the list icon when there is none.
        /// </summary>
        public override Sprite icon => Enemy.data.detailIcon ? Enemy.data.detailIcon : Enemy.data.Icon;
    }
}
