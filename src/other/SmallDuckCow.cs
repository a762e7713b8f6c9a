/*
 * Animates a clickable duck. It idles, plays Eat after a random wait of 30 to 39 whole seconds,
 * and answers counted clicks with Click, Finger on the third and Leave on the seventh. The
 * completion of Leave hides it. Every other completed non-Idle animation returns to Idle and
 * restarts the random wait.
 */
using DG.Tweening;
using UnityEngine;
using game.Detail;

namespace other
{
    public class SmallDuckCow : ClickableItem, game.Other.IAnimatorController, IPlug
    {
        SmallDuckCowAnimController smallDuckCowAnimController;

        float randomTime = 0;
        int countTime = 0;

        SmallDuckCowState curState
        {
            get { return smallDuckCowAnimController.CurState; }
            set { smallDuckCowAnimController.SetAnim(value); }
        }

        void Awake()
        {
            smallDuckCowAnimController = new SmallDuckCowAnimController(this);
            curState = SmallDuckCowState.Idle;
            RandomState();
        }

        protected override void OnCursorClick()
        {
            // Clicks during Click, Finger or Leave are dropped with no sound and no count; clicks
            // in any other state are counted.
            bool notCanClick = curState == SmallDuckCowState.Click || curState == SmallDuckCowState.Finger ||
                               curState == SmallDuckCowState.Leave;
            if (notCanClick) return;

            so.SingletonSo<data.AudioFxSo>.Instance.bounceClickFx.PlayClip();

            // For example, clicks 1 and 2 play Click, click 3 plays Finger, clicks 4 to 6 play
            // Click again and click 7 plays Leave.
            countTime++;
            if (countTime == 3)
            {
                curState = SmallDuckCowState.Finger;
                return;
            }

            if (countTime == 7)
            {
                curState = SmallDuckCowState.Leave;
                return;
            }

            curState = SmallDuckCowState.Click;
        }

        void RandomState()
        {
            randomTime = Random.Range(30, 40);
            // Stops every coroutine started on this component before the new wait is scheduled.
            StopAllCoroutines();
            this.DelayExecute(randomTime, PlayRandomState);
        }

        void PlayRandomState()
        {
            // The random state starts only from Idle, so a wait that ends during another animation
            // does nothing.
            if (curState == SmallDuckCowState.Idle)
            {
                curState = SmallDuckCowState.Eat;
            }
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                // Idle completion does nothing, so the random wait is not rescheduled from here.
                case SmallDuckCowState.Idle:
                    break;
                case SmallDuckCowState.Leave:
                    gameObject.SetActive(false);
                    break;
                default:
                    curState = SmallDuckCowState.Idle;
                    RandomState();
                    break;
            }
        }
    }
}
