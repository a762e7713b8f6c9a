/*
 * A pooled effect that pulls an enemy down into a shadow and kills it. EnemySink places the effect
 * at the enemy's feet, breaks the shadow, and makes the enemy harmless and untouchable. After 0.1
 * s and a WaitExecute on the shadow's state, it moves the enemy down by sinkHeight and triggers
 * the closing animation. It then removes the enemy without a death animation and releases itself
 * 0.6 s later.
 */
using Enemy;
using game;
using tool;
using UnityEngine;

namespace other
{
    /// <summary>
    /// 地图5Boss6 使用的技能
    /// </summary>
    public class Map_5_ShadowSink : MonoBehaviour, INormalPoolObj
    {
        private float sinkTime = 2f;
        private Animator animator;

        public static Map_5_ShadowSink Load()
        {
            string path = "Prefab/Other/Items/Map_5_ShadowSink";
            return Mono_Singleton<PoolManager>.Instance.PopObj<Map_5_ShadowSink>("Map_5_ShadowSink", path);
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        public void EnemySink(IShadowEnemySink enemySink)
        {
            BaseEnemy enemy = enemySink.SinkEnemy;

            transform.position = enemy.FeetPos;
            animator.PlayAnim(AnimaHash.state_Idle);
            enemySink.ShadowBreak();
            
            // Turning off damage both ways, setting invulnerability and clearing statuses keep the
            // enemy from fighting or being hit during the sink.
            enemy.enemyDamageable.Enable(false);
            enemy.enemyDamager.Enable(false);
            enemy.enemyDamageable.SetInvulnerability(true);
            enemy.StatusContainer.Clear();
            enemySink.EnemySink();

            // The target is straight below the current position, e.g. y 3 with sinkHeight 1.5
            // gives y 1.5.
            Vector3 sinkPos = enemy.transform.position - new Vector3(0, enemySink.sinkHeight, 0);
            
            this.DelayExecute(0.1f, () =>
                {
                    // The move starts only through WaitExecute, whose condition is that the shadow
                    // is not in Disappear.
                    this.WaitExecute(() => enemySink.EnemyShadow.CurState != ShadowState.Disappear,
                        () => { enemy.DoSpeedMove(1f, sinkPos, () =>
                            {
                                //删除目标
                                animator.PlayAnim(AnimaHash.state_Trigger);
                                enemySink.SinkEnemy.DieWithOutDeadAnim();
                                this.DelayExecute(0.6f, ReleaseObj);
                            }); });
                });
        }


        #region PoolObj
        public string poolId => GetType().Name;
        public bool isInPool { get; set; }

        public GameObject GetObj()
        {
            return gameObject;
        }

        public void ReleaseObj()
        {
            Mono_Singleton<PoolManager>.Instance.PushObj(poolId, this);
        }

        public void OnPopObj()
        {
            
        }

        public void OnPushObj()
        {

        }

        public void DestroyObj()
        {

        }
        #endregion

    }
}
