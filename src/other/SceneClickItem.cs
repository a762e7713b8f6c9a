/*
 * Base clickable scene item with an active, trigger and idle cycle. It starts Active; a click in
 * Active plays clickAudioFx, switches to Trigger and pays giveCoin once. The completion of Trigger
 * moves it to Idle. Awake and AnimatorStateComplete are virtual, so subclasses can change the
 * start state and completion handling.
 */
using DG.Tweening;
using UnityEngine;
using game.manager;
using UnityEngine.InputSystem;

namespace other
{
    public class SceneClickItem : game.Detail.ClickableItem, game.Other.IAnimatorController, IPlug
    {
        [SerializeField] protected data.FxAudioSourceClip clickAudioFx;
        [SerializeField] protected int giveCoin = 10;

        protected IAT_AnimController idleTriggerAnimController;

        protected NormalState curState
        {
            get { return idleTriggerAnimController.CurState; }
            set { idleTriggerAnimController.SetAnim(value); }
        }

        /// <summary>
        /// Guards the coin payment: Awake clears it, and the first paying click sets it.
        /// </summary>
        protected bool addedCoin = false;

        protected virtual void Awake()
        {
            idleTriggerAnimController = new IAT_AnimController(this);
            curState = NormalState.Active;
            addedCoin = false;
        }

        protected override void OnCursorClick()
        {
            if (curState == NormalState.Active)
            {
                clickAudioFx.PlayClip();
                curState = NormalState.Trigger;
                if (!addedCoin)
                {
                    Class_Singleton<CoinManager>.Instance.GiveCoinWithFx(transform.position, giveCoin);
                    addedCoin = true;
                }
            }
        }


        public void AnimatorStateEnter()
        {
        }

        public virtual void AnimatorStateComplete()
        {
            if (curState == NormalState.Trigger)
            {
                // OnCursorClick reacts only in Active, so once Trigger ends in Idle this class no
                // longer responds to clicks.
                curState = NormalState.Idle;
            }
        }
    }
}
