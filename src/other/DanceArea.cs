using System.Collections.Generic;
using game;
using UnityEngine;
using UnityEngine.InputSystem;

namespace other
{
    /// <summary>
    /// The dance machine of level 2-5, where the hero stands. At rest it is Inactive (the only
    /// time the boss's random attacks go on); LoopCharge makes the hero take a charge pose
    /// (Active) every chargeInterval seconds. ChargingToMax starts a dance: the charge pose, the
    /// ready sound, then the presses of the FightState one by one: the child of pressPoint named
    /// after the press shows (Idle, waiting), and the player gives that direction with the move
    /// keys. A wrong direction only sounds the miss; the right one hits the boss, fires the hero's
    /// shot (Trigger) and tells the level director (UpdateCurrentPress), and after nextPressDelay
    /// the next press shows. After the last press the machine rests and the director hears
    /// InputComplete.
    /// </summary>
    public class DanceArea : MonoBehaviour
    {
        [SerializeField] private Level_2_5_Boss boss;
        [SerializeField] private Transform pressPoint;
        [SerializeField] private float chargeInterval = 30f;
        [SerializeField] private float nextPressDelay = 1f;

        private Animator animator;
        private FightState fightState;
        private int pressIndex;
        private bool isDancing;
        private bool waitPress;
        /// <summary>
        /// The direction held at the last move input, so holding a key gives one press.
        /// </summary>
        private DancePress? lastPress;

        public DanceAreaState curState { get; private set; }

        private void Awake()
        {
            animator = GetComponent<Animator>();
            HidePress();
            ChangeState(DanceAreaState.Inactive);
            BaseEvent<EventCenter>.Instance.AddListener<InputAction.CallbackContext>("GamePlay_Move", OnMove);
        }

        private void OnDestroy()
        {
            BaseEvent<EventCenter>.Instance.RemoveListener<InputAction.CallbackContext>("GamePlay_Move", OnMove);
        }

        public void LoopCharge()
        {
            this.LoopDelayExecute(chargeInterval, () =>
            {
                if (curState == DanceAreaState.Inactive)
                {
                    ChangeState(DanceAreaState.Active);
                }
            });
        }

        public void ChargingToMax(FightState fightState)
        {
            this.fightState = fightState;
            pressIndex = 0;
            isDancing = true;
            waitPress = false;
            HidePress();
            ChangeState(DanceAreaState.Active);
        }

        private void ChangeState(DanceAreaState state)
        {
            curState = state;
            int hash = Animator.StringToHash(state.ToString());
            switch (state)
            {
                case DanceAreaState.Active:
                    animator.PlayAnim(hash, () => StateComplete(DanceAreaState.Active));
                    break;
                case DanceAreaState.Trigger:
                    animator.PlayAnim(hash, () => StateComplete(DanceAreaState.Trigger));
                    break;
                default:
                    animator.PlayAnim(hash);
                    break;
            }
        }

        private void StateComplete(DanceAreaState played)
        {
            if (curState != played) return;
            switch (played)
            {
                case DanceAreaState.Active:
                    if (isDancing)
                    {
                        Level_Audio_Level_2_5.Instance.Level_2_5_DanceArea_ReadyFx.PlayClip();
                        ShowPress();
                    }
                    else
                    {
                        ChangeState(DanceAreaState.Inactive);
                    }
                    break;
                case DanceAreaState.Trigger:
                    pressIndex++;
                    this.DelayExecute(nextPressDelay, ShowPress);
                    break;
            }
        }

        private void ShowPress()
        {
            if (pressIndex >= fightState.presses.Count)
            {
                Complete();
                return;
            }
            ChangeState(DanceAreaState.Idle);
            string pressName = fightState.presses[pressIndex].ToString();
            for (int i = 0; i < pressPoint.childCount; i++)
            {
                var child = pressPoint.GetChild(i);
                child.gameObject.SetActive(child.name == pressName);
            }
            Level_Audio_Level_2_5.Instance.Level_2_5_DanceArea_Point_LoopFx.PlayClip();
            waitPress = true;
        }

        private void HidePress()
        {
            for (int i = 0; i < pressPoint.childCount; i++)
            {
                pressPoint.GetChild(i).gameObject.SetActive(false);
            }
        }

        private void OnMove(InputAction.CallbackContext context)
        {
            DancePress? press = ToPress(context.ReadValue<Vector2>());
            if (press == lastPress) return;
            lastPress = press;
            if (!waitPress || press == null) return;

            if (press.Value != fightState.presses[pressIndex])
            {
                Level_Audio_Level_2_5.Instance.Level_2_5_DanceArea_QteFailFx.PlayClip();
                return;
            }

            waitPress = false;
            Level_Audio_Level_2_5.Instance.Level_2_5_DanceArea_Point_LoopFx.StopClip();
            Level_Audio_Level_2_5.Instance.Level_2_5_DanceArea_QteSuccessFx.PlayClip();
            HidePress();
            boss.Hit();
            Level_2_5_GameShow.Map2_Instance.UpdateCurrentPress();
            ChangeState(DanceAreaState.Trigger);
        }

        /// <summary>
        /// The stronger axis of the move input, or null when it is at rest.
        /// </summary>
        private static DancePress? ToPress(Vector2 move)
        {
            if (move.sqrMagnitude < 0.25f) return null;
            if (Mathf.Abs(move.x) >= Mathf.Abs(move.y))
            {
                return move.x > 0 ? DancePress.Right : DancePress.Left;
            }
            return move.y > 0 ? DancePress.Up : DancePress.Down;
        }

        private void Complete()
        {
            isDancing = false;
            waitPress = false;
            HidePress();
            Level_Audio_Level_2_5.Instance.Level_2_5_DanceArea_CompleteFx.PlayClip();
            ChangeState(DanceAreaState.Inactive);
            Level_2_5_GameShow.Map2_Instance.InputComplete();
        }
    }
}
