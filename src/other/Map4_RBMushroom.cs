/*
 * A pooled, timed mushroom placed by the red-blue effect. Load pops an instance, and Init places
 * it, enters Attack, schedules Death after the given time and starts a 0.5 second loop of
 * AttackTrigger. Each tick gives every BaseCharacter the damager holds the red-blue buff and deals
 * normal damage to each damageable it holds. When the Death animation completes, the mushroom
 * plays the drink effect and pushes itself back to the pool.
 */
using tower;
using buff;
using data;
using DG.Tweening;
using Enemy;
using game;
using game.manager;
using item;
using plug;
using so;
using soldier;
using tool;
using UnityEngine;
using game.Other;

namespace other
{
    public class Map4_RBMushroom : SceneGo, IColliderPoolObj, IAnimatorController,IPlug
    {
        [SerializeField] private DamagerParameter rbMushroomDamagerParameter;
        private ColliderAttackEnemyDamager rbMushroomDamager;
        private Map_4_RBMushroom_AnimController animator;
        private Map4_RBMushroomState curState
        {
            get
            {
                return animator.CurState;
            }
            set
            {
                animator.SetAnim(value);
            }
        }

        /// <summary>
        /// The pool key matches poolId for this exact type, since poolId is the runtime type name.
        /// </summary>
        public static Map4_RBMushroom Load(Vector3 pos, float time)
        {
            var go = PoolManager.Instance.PopObj<Map4_RBMushroom>("Map4_RBMushroom",
                "Prefab/Other/Items/Map4_RBMushroom");
            go.Init(pos, time);
            return go;
        }
        
        
        protected override void Awake()
        {
            base.Awake();
            animator = new Map_4_RBMushroom_AnimController(this);
            var damagerRealize = new DamagerRealize(this, rbMushroomDamagerParameter);
            rbMushroomDamager = new ColliderAttackEnemyDamager(damagerRealize, this);
        }

        public void Init(Vector3 pos, float cd)
        {
            transform.position = pos;
            curState = Map4_RBMushroomState.Attack;
            Mono_Extend.DelayExecute(this, cd, () => { curState = Map4_RBMushroomState.Death; });
            Mono_Extend.LoopDelayExecute(this, 0.5f, AttackTrigger);
        }


        private void Update()
        {
            
            // Restarts Attack whenever the damager allows it, but never once Death is set.
            if (curState != Map4_RBMushroomState.Death&& rbMushroomDamager.CanPlayAtkAnim)
            {
                curState = Map4_RBMushroomState.Attack;
            }
        }

        

        private void PlayAtkClip()
        {
            SingletonSo<AudioFxSo>.Instance.Map_4_Mush_Poison_Atk.PlayClip();
        }

        private void AttackTrigger()
        {
            // Ticks that fall between Death and release do nothing. The list is walked from its
            // end.
            if (curState == Map4_RBMushroomState.Death) return;
            for (var i = rbMushroomDamager.Damageables.Count - 1; i >= 0; i--)
            {
                var damageable = rbMushroomDamager.Damageables[i];
                (damageable.go as BaseCharacter)?.buffable.AddUnstackableBuff<Buff_Map4_RBMushroom>(this).StartBuff();
                rbMushroomDamager.NormalCauseDamage(damageable);
            }
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            if (curState == Map4_RBMushroomState.Death)
            {
                
                FxPlayer.PlayFx("Fx_Player_Drink", transform.position);
                this.ReleaseObj();
            }
        }

        #region Pool
        public virtual string poolId { get { return GetType().Name; } }
        public bool isInPool { get; set; }
        public GameObject GetObj() { return gameObject; }
        public void ReleaseObj() { PoolManager.Instance.PushObj(poolId, this); }
        public void DestroyObj() { Destroy(gameObject); }
        /// <summary>
        /// Pool pop and push are forwarded to the damager.
        /// </summary>
        public virtual void OnPopObj()
        {
            rbMushroomDamager.OnPopGo();
        }

        public virtual void OnPushObj()
        {
            rbMushroomDamager.OnPushGo();
        }
        #endregion
    }
}
