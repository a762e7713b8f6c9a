/*
 * A mushroom that paces without end between two points and dies after enough clicks.
 * SetLeftAndRight starts it at left, and Walk moves it to the far point, where Complete flips
 * direction and walks again. A click during Walk counts, stops the walk and plays Click; when that
 * animation completes, the count picks Death or Walk. Once the death animation is done, one more
 * click pays coin and hides it. The state lives in the animator controller, and curState reads and
 * writes through it.
 */
using data;
using DG.Tweening;
using game;
using game.Detail;
using game.manager;
using soldier;
using tool;
using UnityEngine;
using game.Other;
using item;

namespace other
{
    public class Map4_MapleMushroom : ClickableItem,IAnimatorController, IPlug
    {
        [SerializeField] private int coin = 50;
        [SerializeField] private float speed = 10;
        private Vector3 right;
        private Vector3 left;
        [SerializeField] private int clickTimes = 3;
        private int curClick;
        private bool isWalkLeft;

        private bool deadComplete;
        private MapleMushroomState_AnimController animator;
        private MapleMushroomState curState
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


        public void SetLeftAndRight(Vector3 left, Vector3 right)
        {
            this.left = left;
            this.right = right;
            // A new animator controller is made on every call, starting in Walk.
            animator = new MapleMushroomState_AnimController(this);
            isWalkLeft = false;
            deadComplete = false;
            gameObject.SetActive(true);
            transform.position = left;
            Walk();
        }

        protected override void OnCursorClick()
        {
            // A click pays out only once the death animation has completed; in any state but Walk
            // a click is otherwise ignored.
            if (curState == MapleMushroomState.Death&&deadComplete)
            {
                CoinManager.Instance.GiveCoinWithFx(transform.position + new Vector3(0, 0, 0), coin);
                gameObject.SetActive(false);
                return;
            }

            if (curState != MapleMushroomState.Walk)
                return;
            curClick++;
            // Stops this object's coroutines, ending the current walk. The Click state is set at
            // frame end.
            StopAllCoroutines();
            Mono_Extend.FrameEndExecute(this, () =>
            {
                curState = MapleMushroomState.Click;
            });
        }


        private void StartMove()
        {
            Walk();
        }

        private void StopMove()
        {
            if (curState == MapleMushroomState.Walk)
                StopAllCoroutines();
        }

        private void Walk()
        {
            // Mirrors the mushroom on x while it heads left.
            transform.localScale = isWalkLeft ? new Vector3(-1, 1, 1) : new Vector3(1, 1, 1);
            var wayPoints = new[] { transform.position, isWalkLeft ? left : right };
            Transform_Extend.PointsMove(this, speed, wayPoints, Complete);
        }

        private void Complete()
        {
            isWalkLeft = !isWalkLeft;
            Walk();
        }


        public void AnimatorStateEnter()
        {
            switch (curState)
            {
                case MapleMushroomState.Click:
                    Level_Audio_Level_4_1.Instance.Level_4_1_Mush_HitFx.PlayClip();
                    break;
                case MapleMushroomState.Death:
                    SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_24);
                    Level_Audio_Level_4_1.Instance.Level_4_1_Mush_DeadFx.PlayClip();
                    break;
            }
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case MapleMushroomState.Click:
                    // With clickTimes 3, the first two Click animations go back to Walk and the
                    // third goes to Death.
                    if (curClick >= clickTimes)
                    {
                        curState = MapleMushroomState.Death;
                    }
                    else
                    {
                        curState = MapleMushroomState.Walk;
                    }

                    break;
                case MapleMushroomState.Death:
                    deadComplete = true;
                    break;
            }
        }
    }
}
