/*
 * A pooled, clickable mushroom that appears at a point, idles and blinks, and then is either
 * clicked away or switched to its Jump state after a delay. Jump flies it along a parabola to a
 * random spawn point of the mushroom tree, where FinishBullet spawns an enemy and returns the
 * mushroom to the pool. Its state lives in Map_4_TreeMushroom_AnimController: assigning curState
 * plays the matching animation. AnimatorStateComplete moves Appear to Idle, schedules a blink from
 * Idle, or releases a clicked mushroom. Load hands out a pooled instance, and Init then places it
 * and starts the jump timer.
 */
using game;
using game.Detail;
using game.manager;
using game.Other;
using so;
using System;
using UnityEngine;

namespace other
{
    /// <summary>
    /// 树上的蘑菇
    /// </summary>
    public class Map4_TreeMushroom : ClickableItem, INormalPoolObj, IAnimatorController,IPlug
    {
        [SerializeField] float height = 5f;
        [SerializeField] float speed = 10f;
        [SerializeField] EnemyData enemyData;
        /// <summary>
        /// Upper bound in seconds on the flight: Jump schedules FinishBullet after this time
        /// whatever the arc is doing.
        /// </summary>
        private float maxDelayTime = 3f;

        [SerializeField] SpriteRenderer sp;
        Vector3 target;

        Map_4_TreeMushroom_AnimController animator;

        /// <summary>
        /// Reads the controller's state; assigning goes through SetAnim, so the animation changes
        /// along with the state.
        /// </summary>
        Map_4_TreeMushroom_State curState { get => animator.CurState; set => animator.SetAnim(value); }

        Parabola parabola;

        /// <summary>
        /// The pool id matches poolId (the type name), so released instances come back through this
        /// call.
        /// </summary>
        public static Map4_TreeMushroom Load() => PoolManager.Instance.PopObj<Map4_TreeMushroom>("Map4_TreeMushroom", "Prefab/Other/Items/Map4_TreeMushroom", 1);


        private void Awake()
        {
            parabola = new Parabola();
            animator = new Map_4_TreeMushroom_AnimController(this);

        }
        public void Init(Vector3 point, float jumpDelayTime)
        {
            this.transform.position = point;
            curState = Map_4_TreeMushroom_State.Appear;
            Level_Audio_Level_4_2.Instance.Level_4_2_Mush_SpawnFx.PlayClip();
            // Only a mushroom still in Idle or Blink jumps; one in Click, or still in Appear when
            // the delay ends, is left as it is.
            this.DelayExecute(jumpDelayTime, () =>
            {
                switch (curState)
                {
                    case Map_4_TreeMushroom_State.Idle:
                    case Map_4_TreeMushroom_State.Blink:
                        curState = Map_4_TreeMushroom_State.Jump;
                        break;
                    default:
                        break;
                }
            }); ;
        }

        protected override void OnCursorClick()
        {
            switch (curState)
            {
                case Map_4_TreeMushroom_State.Idle:
                case Map_4_TreeMushroom_State.Blink:
                    // Click's completion in AnimatorStateComplete returns the mushroom to the
                    // pool, and the jump timer then finds it outside Idle/Blink, so no enemy
                    // spawns.
                    curState = Map_4_TreeMushroom_State.Click;
                    Level_Audio_Level_4_2.Instance.Level_4_2_Mush_ClickFx.PlayClip();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The mushroom flies to a random spawn point, where its enemy comes out.
        /// </summary>
        void Jump()
        {
            target = Map_4_MushroomTree.Instance.GetRandomSpawnPoint();
            // The arc starts 1 unit above the mushroom and ends at the spawn point, shaped by
            // height and speed.
            parabola.Reset(this.transform.position + new Vector3(0, 1, 0), target, height, speed);
            this.WaitFixedExecute(PushBulletCondition, FinishBullet, UpdateBulletPosition);
            this.DelayExecute(maxDelayTime, FinishBullet);
        }

        protected void UpdateBulletPosition()
        {
            this.transform.position = parabola.Update();
            if (parabola.IsDown)
            {
                // Once descending, the sorting order drops from the 4 set in OnPopObj to 2.
                sp.sortingOrder = 2;
            }
        }
        protected virtual bool PushBulletCondition() => parabola.isDownReached;

        private void FinishBullet()
        {
            SpawnEnemy();
            ReleaseObj();
        }


        void Blink()
        {
            // Blink only takes over from Idle, so a delayed blink cannot interrupt a click or a
            // jump.
            if (curState == Map_4_TreeMushroom_State.Idle)
            {
                curState = Map_4_TreeMushroom_State.Blink;
            }
        }


        void SpawnEnemy()
        {
            Enemy.EnemyManager.Instance.LoadEnemy(enemyData).InitEnemy("Path_0", target, 4);
        }

        #region 对象池

        public virtual string poolId => this.GetType().Name;
        public bool isInPool { get; set; }

        public GameObject GetObj() => this.gameObject;

        public void ReleaseObj() { PoolManager.Instance.PushObj(poolId, this); }

        /// <summary>
        /// Resets what a previous use changed: parent, sorting order and state.
        /// </summary>
        public virtual void OnPopObj()
        {
            transform.SetParent(GameManager.Instance.GameStuffs);
            sp.sortingOrder = 4;
            curState = Map_4_TreeMushroom_State.Appear;
        }
        public virtual void OnPushObj()
        {
        }
        public void DestroyObj() { Destroy(this.gameObject); }

        #endregion
        #region IAnimatorController

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case Map_4_TreeMushroom_State.Appear:
                    curState = Map_4_TreeMushroom_State.Idle;
                    break;
                case Map_4_TreeMushroom_State.Idle:
                    // Unity's integer Random.Range excludes its upper bound, so the blink comes
                    // after 1 or 2 seconds.
                    this.DelayExecute(UnityEngine.Random.Range(1, 3), Blink);
                    break;
                case Map_4_TreeMushroom_State.Click:
                    ReleaseObj();
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
