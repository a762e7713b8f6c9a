using Enemy;
using game;
using item;
using tower;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The hold Blackhair's tower skill puts on a tower: while it lasts the tower stands still
    /// (disabled) and its place is locked, so it can neither fight nor be carried away. It ends
    /// either by the boss destroying the tower (DestroyTower) or by the tower being let go
    /// (UnLockTower: the light stunned the boss, or the boss died); either way the boss's skill
    /// cooldown starts again and the hold goes back to the pool after its clip.
    /// </summary>
    public class Map_5_BlackHairControll : MonoPoolObj, INormalPoolObj
    {
        private Animator animator;

        private Map5_Blackhair blackhair;
        private TowerPickableKeeper keeper;
        private BaseTower tower;

        public static Map_5_BlackHairControll Load()
        {
            string path = "Prefab/Other/Items/Map_5_BlackHairControll";
            return Mono_Singleton<PoolManager>.Instance.PopObj<Map_5_BlackHairControll>("Map_5_BlackHairControll", path);
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Holds the tower standing on keeper for blackhair.
        /// </summary>
        public void LockTower(Map5_Blackhair blackhair, TowerPickableKeeper keeper)
        {
            this.blackhair = blackhair;
            this.keeper = keeper;
            tower = keeper.pickable.go as BaseTower;
            transform.position = keeper.PutPosition;
            keeper.LockKeeper(true);
            tower.DisableCharacter(true);
            animator.PlayAnim(AnimaHash.state_Idle);
        }

        /// <summary>
        /// Lets the tower go unharmed.
        /// </summary>
        public void UnLockTower()
        {
            Release();
            animator.PlayAnim(AnimaHash.state_Disappear, ReleaseObj);
            blackhair.RunSkillCd();
        }

        /// <summary>
        /// The boss's blow: the held tower is destroyed, if it still stands on its place.
        /// </summary>
        public void DestroyTower()
        {
            BaseTower target = tower;
            bool stillHeld = keeper.pickable != null && keeper.pickable.go == target;
            Release();
            if (stillHeld)
            {
                target.DestroyTower();
            }
            animator.PlayAnim(AnimaHash.state_Trigger, ReleaseObj);
            blackhair.RunSkillCd();
        }

        private void Release()
        {
            keeper.LockKeeper(false);
            tower.DisableCharacter(false);
        }

        #region PoolObj

        public override void OnPushObj()
        {
            blackhair = null;
            keeper = null;
            tower = null;
        }

        #endregion
    }
}
