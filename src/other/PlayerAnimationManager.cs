/*
 * Plays player animations by PlayerState and blocks switches while a lockable state is running.
 * Each state maps to the animator hash of its enum name, and SetAnim plays states directly. The
 * static enter and exit events from PlayerAnimationStateController set and clear the lock, and are
 * relayed to registered listeners. On enter, the lock is raised only if CurState is in the lock
 * list; every exit drops it.
 */
using Player;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class PlayerAnimationManager : MonoBehaviour
    {
       public PlayerState CurState { get; set; }
       public PlayerState PreviousState { get; set; }
        /// <summary>
        /// 锁定切换动画状态的状态
        /// </summary>
        private List<PlayerState> lockStateList = new List<PlayerState>();
        /// <summary>
        /// Maps each PlayerState to the hash of its enum name, so an animator state is only
        /// playable here if it is named exactly like its PlayerState.
        /// </summary>
        private Dictionary<PlayerState, int> animStateHashDic_1;

        private Dictionary<int, PlayerState> animStateHashDic;
        private UnityEvent<PlayerState> onStateEnterAction = new UnityEvent<PlayerState>();
        private UnityEvent<PlayerState> onStateExitAction  = new UnityEvent<PlayerState>();
        private bool lockState;
        private Animator animator;
        private void Awake()
        {
            animator = GetComponent<Animator>();
            animStateHashDic_1 = new Dictionary<PlayerState, int>();
            animStateHashDic = new Dictionary<int, PlayerState>();
            foreach (var item in Enum.GetValues(typeof(PlayerState)))
            { 
                animStateHashDic_1.Add((PlayerState)item, Animator.StringToHash(item.ToString()));
            }
            foreach (var item in animStateHashDic_1)
            { 
                animStateHashDic.Add(item.Value,item.Key);
            }

            // Each state listed here raises the lock once entered, so SetAnim ignores other states
            // until that state's exit callback arrives.
            SetInterruptible(PlayerState.Skill);
            SetInterruptible(PlayerState.Dig);
            SetInterruptible(PlayerState.PickUp);
            SetInterruptible(PlayerState.PutDown);
            SetInterruptible(PlayerState.Throw);
            SetInterruptible(PlayerState.Disappear);
            SetInterruptible(PlayerState.AirBorne);
            SetInterruptible(PlayerState.Charging);
            SetInterruptible(PlayerState.ChargingRecover);
            SetInterruptible(PlayerState.Dizzy);
            SetInterruptible(PlayerState.Pull);
            SetInterruptible(PlayerState.Throw_Stone);
            SetInterruptible(PlayerState.PullSwitch);
            SetInterruptible(PlayerState.Landing);
            SetInterruptible(PlayerState.LandingPose_1);
            SetInterruptible(PlayerState.LandingPose_2);
            SetInterruptible(PlayerState.LandingPose_3);
            SetInterruptible(PlayerState.LandingPose_4);
            SetInterruptible(PlayerState.Surprise);
            SetInterruptible(PlayerState.Excavate);
            SetInterruptible(PlayerState.SitBack);
            SetInterruptible(PlayerState.Flap);
            SetInterruptible(PlayerState.FlapBack);
            SetInterruptible(PlayerState.Dance_End);


            // The events are static, so the handlers are removed again in OnDestroy to stop calls
            // from reaching a destroyed manager.
            PlayerAnimationStateController.OnAnimationEnter += OnAnimationEnter;
            PlayerAnimationStateController.OnAnimationExit += OnAnimationExit;

            
        }

    

        private void OnDestroy()
        {
            PlayerAnimationStateController.OnAnimationEnter -= OnAnimationEnter;
            PlayerAnimationStateController.OnAnimationExit -= OnAnimationExit;
        }
        /// <summary>
        /// 设置玩家
        /// </summary>
        public void SetPlayer(Player.PlayerController playerController)
        {
        }

        /// <summary>
        /// 添加进入动画状态开始监听
        /// </summary>
        public void AddOnStateEnterListener(UnityAction<PlayerState> action)
        {
            onStateEnterAction.AddListener(action);
        }

        /// <summary>
        /// 添加结束动画状态监听
        /// </summary>
        public void AddOnStateExitListener(UnityAction<PlayerState> action)
        {
            onStateExitAction.AddListener(action);
        }
        public void SetInterruptible(PlayerState state)
        {
            lockStateList.Add(state);
        }

        protected bool ForceChangeState(PlayerState newState)
        {
            // ChargingRecover is the only state allowed through a lock.
            if (newState == PlayerState.ChargingRecover)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 尽量使用此方法切换玩家状态
        /// 保护机制  锁定状态则不允许切换动画
        /// 除非强制切换
        /// </summary>
        public virtual void SetAnim(PlayerState state)
        {
           
            // Example: while Dig is running and locked, SetAnim(Run) returns without effect, but
            // SetAnim(ChargingRecover) plays. Until the new state's enter callback arrives, the
            // lock still reflects the earlier state, so a second call in that window can be
            // accepted.
            if (CurState == state)
            {
                return;
            }
            if (lockState && !ForceChangeState(state))
            {
                return;
            }
            Debug.Log(string.Format("设置动画状态：{0}  {1}", state,lockState));
            // PreviousState is recorded only when a change is accepted.
            PreviousState = CurState;
            CurState = state;
            animator.Play(animStateHashDic_1[state], 0, 0);
        }

        private void OnAnimationEnter(int stateName)
        {
            // The stateName hash is not used; the lock and the listeners both go by CurState,
            // which SetAnim has already changed.
            lockState = lockStateList.Contains(CurState);
            
            Debug.Log(string.Format("进入动画状态：{0}   {1}", CurState,lockState));
            onStateEnterAction?.Invoke(CurState);
        }

        private void OnAnimationExit(int stateName)   
        {
            Debug.Log("退出动画状态：" + CurState.ToString());
            // Any exit clears the lock, even one from a state that never raised it.
            lockState = false;
            onStateExitAction?.Invoke(CurState);
        }
    }
}
