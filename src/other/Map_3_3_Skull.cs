/*
 * Runs a diggable skull. Each player interaction starts a dig, and 0.48 seconds later the skull
 * either plays its trigger animation or, once the dig count has reached zero, switches to its idle
 * animation and pays coins with an achievement. State is held in an IAT_AnimController and reached
 * through curState. AnimatorStateComplete then moves Trigger back to Active while digs remain and
 * hides the skull when Idle ends. CanInteravtive reports true only in Active.
 */
using DG.Tweening;
using data;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Playables;

namespace other
{
    public class Map_3_3_Skull : InteractiveableTouchObj, game.Other.IAnimatorController, IPlug
    {
        [SerializeField] protected data.FxAudioSourceClip clickAudioFx;
        /// <summary>
        /// Paid once, by the dig whose own decrement brings digTimes to exactly zero.
        /// </summary>
        [SerializeField] protected int giveCoin = 50;
        [SerializeField] protected int digTimes = 2; // 触碰两次摧毁

        /// <summary>
        /// Backs curState: reading it returns the controller's CurState, and setting it calls
        /// SetAnim, which starts the matching animation.
        /// </summary>
        private IAT_AnimController idleTriggerAnimController;

        public override bool CanInteravtive
        {
            get { return curState == NormalState.Active; }
        }

        NormalState curState
        {
            get { return idleTriggerAnimController.CurState; }
            set { idleTriggerAnimController.SetAnim(value); }
        }

        protected override void Awake()
        {
            base.Awake();
            idleTriggerAnimController = new IAT_AnimController(this);
            // Starting in Active makes CanInteravtive report true for the first dig.
            curState = NormalState.Active;
        }

        protected override void OnPlayerInteractive(InputAction.CallbackContext context)
        {
            // Only the player's face-and-dig pose depends on digs remaining; DigThis runs
            // regardless, so a call at zero still decrements the count.
            if (digTimes > 0)
            {
                Player.PlayerController.Instance.FaceToTarget(transform.position);
                Player.PlayerController.Instance.ChangeState(Player.PlayerState.Dig);
            }

            DigThis();
        }

        void DigThis()
        {
            // remaining is fixed per dig, for example 2 to 1 on the first dig and 1 to 0 on the
            // second, while the callback below rereads digTimes when it fires.
            int remaining = --digTimes;
            this.DelayExecute(0.48f, () =>
            {
                // The coins and achievement are tied to the delayed callback. Only the dig that
                // brought the count to zero pays.
                if (digTimes <= 0)
                {
                    curState = NormalState.Idle;
                    // A dig that started at zero or below captures a negative remaining, so it
                    // only switches to Idle and pays nothing.
                    if (remaining == 0)
                    {
                        SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_18);
                        Class_Singleton<game.manager.CoinManager>.Instance.GiveCoinWithFx(transform.position, giveCoin);
                    }
                }
                else
                {
                    // Digs remain, so Trigger plays and its completion returns the skull to Active
                    // for the next dig.
                    curState = NormalState.Trigger;
                }
            });
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            if (curState == NormalState.Trigger)
            {
                // After the first of two digs digTimes is 1 and the skull goes back to Active; at
                // 0 it moves on to Idle.
                if (digTimes <= 0)
                {
                    curState = NormalState.Idle;
                }
                else
                {
                    curState = NormalState.Active;
                }
            }
            else if (curState == NormalState.Idle)
            {
                // The final Idle animation ends by deactivating the whole GameObject.
                gameObject.SetActive(false);
            }
        }
    }
}
