/*
 * Drives a scene prop whose animation cycles between Idle and Dig on a random timer, then moves
 * from Dig on to Trigger and Active once a matching wave event arrives. State lives in
 * ChickDigAnimController, and the curState property reads and writes through it, so assigning a
 * state starts that animation. The animator callbacks advance the cycle: a finished Dig either
 * re-arms the random timer or, if the wave flag is set, goes to Trigger and then Active. Explode
 * steps the rune stone along a parabola set up in Awake and hands off to stone.DisableStone(false)
 * when it lands.
 */
using data;
using game;
using game.Other;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class ChickDig : MonoBehaviour, IAnimatorController,IPlug
    {
        /// <summary>
        /// The wave index whose WaveChange event arms the trigger; events for other indices are
        /// ignored.
        /// </summary>
        [SerializeField] int exploWave = 1;
        [SerializeField] LakeFairyRuneStone stone;
        [SerializeField] float curveHeight = 2;
        [SerializeField] float speed = 15;
        /// <summary>
        /// Minimum (x) and maximum (y) seconds of the random wait before each dig attempt.
        /// </summary>
        [SerializeField] Vector2 digTime = new Vector2(5, 10);

        Transform interactivePoint;
        /// <summary>
        /// Set once the matching wave has arrived; it decides where a completed Dig goes next.
        /// </summary>
        bool isTrigger;
        public ChickDigAnimController chickDigAnimController;
        Parabola parabola;

        private void Awake()
        {
            isTrigger = false;
            interactivePoint = transform.Find("InteractivePoint");
            // The controller must exist before curState is read or written, because the property
            // forwards to it.
            chickDigAnimController = new ChickDigAnimController(this);
            curState = ChickDigState.Idle;
            // The first dig attempt comes after a random 5–10 s with the default digTime; later
            // attempts are rescheduled from AnimatorStateComplete.
            Mono_Extend.DelayExecute(this, Random.Range(digTime.x, digTime.y), CheckDig);
            parabola = new Parabola();
            // Reset is called only here, so the path's endpoints are the stone and
            // InteractivePoint positions as they were in Awake.
            parabola.Reset(stone.transform.position, transform.Find("InteractivePoint").position, curveHeight, speed);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        #region event
        /// <summary>
        /// 波次激活自己
        /// </summary>
        /// <param name="index"></param>
        public void WaveChange(int index)
        {
            if (index != exploWave)
            {
                return;
            }
            isTrigger = true;
            // Only an idle chick starts digging at once. If it is already in Dig, the flag alone
            // makes the next Dig completion switch to Trigger.
            if (curState == ChickDigState.Idle)
            {
                curState = ChickDigState.Dig;
            }
        }

        /// <summary>
        /// 检测挖掘
        /// </summary>
        private void CheckDig()
        {
            // If the state has already moved on, the timer expiry does nothing and no new timer is
            // scheduled.
            if (curState == ChickDigState.Idle)
            {
                curState = ChickDigState.Dig;
            }
        }
        #endregion

        #region private
        private void Start()
        {
            // Registered here in Start and removed in OnDestroy, using the same "WaveChange" key
            // and handler.
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange, false);
        }

        /// <summary>
        /// 爆炸
        /// </summary>
        private void Explode()
        {
            stone.gameObject.SetActive(true);
            // Until parabola.isDownReached holds, the stone is moved to each point returned by
            // parabola.Update; OnComplete runs after that.
            Mono_Extend.WaitExecute(this, () => { return parabola.isDownReached; }, OnComplete, () =>
            {
                stone.transform.position = parabola.Update();
            });
        }
        #endregion

        #region anim
        private void Flash()
        {
            SingletonSo<EggAudioFxSo>.Instance.Level_1_4_StoneExplosionFx.PlayClip();
        }

        public void SetState(ChickDigState state)
        {
            curState = state;
        }

        public ChickDigState curState
        {
            get
            {
                return chickDigAnimController.CurState;
            }
            set
            {
                chickDigAnimController.SetAnim(value);
            }
        }
        private void OnComplete()
        {
            stone.DisableStone(false);
        }

        public void AnimatorStateEnter()
        {
            // The dig sound plays only on entry to the Dig animation state.
            if (curState == ChickDigState.Dig)
            {
                SingletonSo<EggAudioFxSo>.Instance.Level_1_4_ChickenDigStoneFx.PlayClip();
            }
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case ChickDigState.Dig:
                    if (isTrigger)
                    {
                        curState = ChickDigState.Trigger;
                    }
                    else
                    {
                        curState = ChickDigState.Idle;
                        // Not triggered yet, so the chick returns to Idle and another random dig
                        // attempt is scheduled.
                        Mono_Extend.DelayExecute(this, Random.Range(digTime.x, digTime.y), CheckDig);
                    }
                    break;
                case ChickDigState.Trigger:
                    // Trigger is followed by Active. A finished Active animation matches no case,
                    // so the chick stays in Active.
                    curState = ChickDigState.Active;
                    break;
            }
        }
        #endregion
    }
}
