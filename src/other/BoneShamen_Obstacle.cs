/*
 * A pooled obstacle placed on a tower keeper that the player digs away for coins. SummonOnKeeper
 * pops it and puts it down at once. PutDown lowers it 1.6 units and plays Appear, which turns to
 * Idle when its animation completes. Each dig spends one of digTimes, which is refilled from
 * maxDigTimes on every pop. After a delay the dig switches the animation to Dig or, once the digs
 * run out, to Dead. Finishing the Dead animation pays out coins, lifts the obstacle off the keeper
 * and returns it to the pool.
 */
using game;
using game.Detail;
using game.manager;
using game.Other;
using item;
using pick;
using plug;
using tool;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace other
{
    public class BoneShamen_Obstacle : SceneGo, IColliderPoolObj, IPickable, IInteractiveable, IDigThing, IAnimatorController, IPlug
    {
        [SerializeField] 
        private int coin = 5;
        [SerializeField] 
        private int maxDigTimes = 2;
        
        private BoneShamen_ObstacleAnim boneShamen_ObstacleAnim;
        private Pickable pickable;
        
        private BoneShamen_Obstacle_State curState
        {
            get => boneShamen_ObstacleAnim.CurState;
            set => boneShamen_ObstacleAnim.SetAnim(value);
        }

        /// <summary>
        /// Remaining digs, refilled from maxDigTimes in OnPopObj.
        /// </summary>
        protected int digTimes;
        /// <summary>
        /// True while the interact key is held, which lets DigComplete chain digs.
        /// </summary>
        private bool isPress = false;

        //加载 及 生成时 的方法
        public static BoneShamen_Obstacle Load()
        {
            string path = "Prefab/Other/Items/BoneShamen_Obstacle";
            return Mono_Singleton<PoolManager>.Instance.PopObj<BoneShamen_Obstacle>("BoneShamen_Obstacle", path);
        }
        
        public static void SummonOnKeeper(TowerPickableKeeper keeper)
        {
            Load().pickable.ImmediatePutDown(keeper);
        }

        //初始化 类似构造函数
        protected override void Awake()
        {
            base.Awake();
            pickable = new Pickable(this, this);
            // The player cannot pick this object up, and PutDown keeps picking disabled.
            pickable.CanPick(false);
            boneShamen_ObstacleAnim = new BoneShamen_ObstacleAnim(this); 
        }
        
        public Pickable Pickable => pickable;

        public void PickUp()
        {
            
        }

        public void PutDown()
        {
            curState = BoneShamen_Obstacle_State.Appear;
            Vector3 pos = transform.position;
            transform.position = pos - new Vector3(0, 1.6f, 0);
            pickable.CanPick(false);
            
        }

        #region Dig
        public void PlayerInteractive(InputAction.CallbackContext context)
        {
            // A dig starts only on key press and only if the player isn't already digging.
            // Releasing the key stops the chaining.
            if (context.phase == InputActionPhase.Started)
            {
                if (Player.PlayerController.Instance.PlayerState != Player.PlayerState.Dig)
                {
                    isPress = true;
                    DigThis();
                    KeyPress.Instance.PressE();
                }
            }
            else if (context.phase == InputActionPhase.Canceled)
            {
                isPress = false;
            }
        }

        /// <summary>
        /// With maxDigTimes 2 and the key held, the first dig leaves 1, so this digs again and
        /// leaves 0, which later sets Dead. With the key released, the chain stops at the current
        /// count.
        /// </summary>
        public void DigComplete()
        {
            if(digTimes > 0 && isPress)
            {
                DigThis();
            }
        }

        private void DigThis()
        {
            digTimes--;
            Player.PlayerController.Instance.PlayerDig(transform);

            // The state change comes 0.48 s after the dig starts. digTimes is read inside the
            // callback, so it reflects every dig made up to then.
            this.DelayExecute(0.48f, () =>
            {
                curState = digTimes <= 0 ? BoneShamen_Obstacle_State.Dead : BoneShamen_Obstacle_State.Dig;
            });
        }
        
        public void ShowPrompt()
        {
            KeyPress.Instance.ShowEIdle();
        }

        public Transform interActiveTransform => transform;
        /// <summary>
        /// Interaction stops being offered once all digs are spent.
        /// </summary>
        public bool CanInteravtive => digTimes > 0;
        #endregion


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
            transform.SetParent(GameManager.Instance.GameStuffs);
            digTimes = maxDigTimes;
        }

        public void OnPushObj()
        {

        }

        public void DestroyObj()
        {
            Destroy(gameObject);
        }
        #endregion

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // Only Appear and Dead completions act here; Idle and Dig stay as they are.
            switch (curState)
            {
                case BoneShamen_Obstacle_State.Appear:
                    curState = BoneShamen_Obstacle_State.Idle;
                    break;
                case BoneShamen_Obstacle_State.Dead:
                    // Coins spawn one unit above the obstacle, and the keeper is freed before the
                    // object goes back to the pool.
                    CoinManager.Instance.GiveCoinWithFx(transform.position + new Vector3(0,1,0), coin);
                    pickable.ImmediatePickUp();
                    ReleaseObj();
                    break;
                default:
                    break;
            }
        }
    }
}
