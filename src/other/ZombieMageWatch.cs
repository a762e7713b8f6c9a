using Enemy;
using game;
using item;
using tower;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The zombie mage's watch: each mage takes one from the pool when it appears. Its skill hangs
    /// the watch on a tower, which stands still (disabled) on its locked place for as long as the
    /// mage keeps its shadow. When the light breaks the mage's shadow, or the mage dies, the tower
    /// is let go and the mage's skill cooldown starts again; the watch of a dead mage that has held
    /// a tower goes back to the pool.
    /// </summary>
    public class ZombieMageWatch : MonoPoolObj, INormalPoolObj
    {
        private Animator animator;

        private Map5ZombieMage mage;
        private TowerPickableKeeper keeper;
        private BaseTower tower;

        private bool isLocking => tower != null;

        public static ZombieMageWatch Load()
        {
            string path = "Prefab/Other/Items/ZombieMageWatch";
            return Mono_Singleton<PoolManager>.Instance.PopObj<ZombieMageWatch>("ZombieMageWatch", path);
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Hangs the watch on the tower standing on keeper.
        /// </summary>
        public void LockTower(Map5ZombieMage mage, TowerPickableKeeper keeper)
        {
            this.mage = mage;
            this.keeper = keeper;
            tower = keeper.pickable.go as BaseTower;
            transform.position = keeper.PutPosition;
            keeper.LockKeeper(true);
            tower.DisableCharacter(true);
            animator.PlayAnim(AnimaHash.state_Idle);
        }

        /// <summary>
        /// The mage's shadow is gone: the held tower, if any, is let go.
        /// </summary>
        public void ShadowBreak()
        {
            if (isLocking)
            {
                keeper.LockKeeper(false);
                tower.DisableCharacter(false);
                tower = null;
                keeper = null;
                animator.PlayAnim(AnimaHash.state_Disappear);
                mage.RunSkillCd();
            }

            // A watch that never held a tower does not know its mage yet and stays where it is.
            if (mage != null && !mage.enemyDamageable.isAlive)
            {
                ReleaseObj();
            }
        }

        #region PoolObj

        public override void OnPopObj()
        {
            transform.position = ObjPool.poolPos;
        }

        public override void OnPushObj()
        {
            mage = null;
            keeper = null;
            tower = null;
        }

        #endregion
    }
}
