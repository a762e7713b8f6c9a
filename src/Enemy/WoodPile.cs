using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// A pile that stands where it is put (it has no path): it neither walks nor fights back,
    /// soldiers and towers may beat it down, and lifeTime seconds after it comes out it goes by
    /// itself, with its death effect but no coins.
    /// </summary>
    public class WoodPile : BaseEnemy
    {
        [SerializeField] private float lifeTime = 10;

        public override void OnPopObj()
        {
            base.OnPopObj();
            DelayDead();
        }

        /// <summary>
        /// It stays idle.
        /// </summary>
        protected override void CheckEnemyState()
        {
        }

        protected virtual void DelayDead()
        {
            this.DelayExecute(lifeTime, () =>
            {
                if (enemyDamageable.isAlive)
                {
                    DieWithOutDeadAnim();
                }
            });
        }
    }
}
