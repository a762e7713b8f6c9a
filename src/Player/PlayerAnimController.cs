using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Plays the player's states on the Animator (each PlayerState by its own name) and tells the
    /// player when a state starts and when its clip has played through. A lock state refuses every
    /// other state until its clip has played once, except ChargingRecover; the lock states are
    /// those PlayerAnimationManager lists. A looping clip never completes.
    /// </summary>
    public class PlayerAnimController
    {
        private readonly PlayerController player;
        private readonly Animator animator;
        private readonly Dictionary<PlayerState, int> stateHashDic = new Dictionary<PlayerState, int>();

        private readonly List<PlayerState> lockStateList = new List<PlayerState>
        {
            PlayerState.Skill,
            PlayerState.Dig,
            PlayerState.PickUp,
            PlayerState.PutDown,
            PlayerState.Throw,
            PlayerState.Disappear,
            PlayerState.AirBorne,
            PlayerState.Charging,
            PlayerState.ChargingRecover,
            PlayerState.Dizzy,
            PlayerState.Pull,
            PlayerState.Throw_Stone,
            PlayerState.PullSwitch,
            PlayerState.Landing,
            PlayerState.LandingPose_1,
            PlayerState.LandingPose_2,
            PlayerState.LandingPose_3,
            PlayerState.LandingPose_4,
            PlayerState.Surprise,
            PlayerState.Excavate,
            PlayerState.SitBack,
            PlayerState.Flap,
            PlayerState.FlapBack,
            PlayerState.Dance_End,
        };

        private bool selfStateLock;
        private Coroutine waitCoroutine;

        public PlayerState CurState { get; private set; }

        public PlayerAnimController(PlayerController player)
        {
            this.player = player;
            animator = player.GetComponent<Animator>();
            foreach (PlayerState state in System.Enum.GetValues(typeof(PlayerState)))
            {
                stateHashDic.Add(state, Animator.StringToHash(state.ToString()));
            }

            CurState = PlayerState.Idle;
        }

        /// <summary>
        /// The current state is not replayed.
        /// </summary>
        public void SetAnim(PlayerState state)
        {
            if (state == CurState) return;
            if (selfStateLock && state != PlayerState.ChargingRecover) return;
            ChangeState(state);
        }

        private void ChangeState(PlayerState state)
        {
            CurState = state;
            animator.Play(stateHashDic[state], 0, 0);
            selfStateLock = lockStateList.Contains(state);
            if (waitCoroutine != null)
            {
                player.StopCoroutine(waitCoroutine);
            }

            // Started before the player hears of the state, so a state the player sets from
            // AnimatorStateEnter replaces this wait with its own.
            waitCoroutine = player.StartCoroutine(WaitClipComplete(state));
            player.AnimatorStateEnter();
        }

        /// <summary>
        /// For a player switched off: his coroutines stopped, so the wait is gone, and the lock is
        /// lifted with it.
        /// </summary>
        public void DropWait()
        {
            waitCoroutine = null;
            selfStateLock = false;
        }

        private IEnumerator WaitClipComplete(PlayerState state)
        {
            // Play takes effect at the animator's next update, so the clip is read at the end of
            // the frame.
            yield return new WaitForEndOfFrame();
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            yield return new WaitForSeconds(info.length);
            waitCoroutine = null;
            if (state != CurState) yield break;
            selfStateLock = false;
            if (!info.loop)
            {
                player.AnimatorStateComplete();
            }
        }
    }
}
