/*
 * Runs an item that floats along a given path and reacts to clicks. Show activates it in Idle at
 * the first point and moves it through the points, hiding it at the end. A click plays Trigger,
 * and the object named Saer also unlocks an achievement and plays a sound. When Trigger completes,
 * clickFall items hide, and the others return to Idle.
 */
using tool;
using DG.Tweening;
using game.Detail;
using UnityEngine;

namespace other
{
    public class RiverClickItem : ClickableItem, game.Other.IAnimatorController, IPlug
    {
        [SerializeField] bool clickFall; // 点击后掉落

        Idle_Trigger_AnimController idleTriggerAnimController;

        NormalState CurState
        {
            get { return idleTriggerAnimController.CurState; }
            set { idleTriggerAnimController.SetAnim(value); }
        }

        void Awake()
        {
            idleTriggerAnimController = new Idle_Trigger_AnimController(this);
        }

        public void Show(float speed, Vector3[] curvePoints)
        {
            gameObject.SetActive(true);
            // Idle is set on every Show, so an item shown again after a click starts from the
            // normal state.
            CurState = NormalState.Idle;
            transform.position = curvePoints[0];
            this.PointsMove(speed, curvePoints, OnComplete);
        }

        void OnComplete()
        {
            gameObject.SetActive(false);
        }

        protected override void OnCursorClick()
        {
            // Clicks during Trigger are ignored, so the achievement and sound fire at most once
            // per trigger animation.
            if (CurState == NormalState.Trigger) return;

            if (clickFall)
            {
                // StopAllCoroutines stops every coroutine started on this component at the moment
                // of the click.
                StopAllCoroutines();
            }

            // The match uses the GameObject name, so renaming the Saer object drops its
            // achievement and sound.
            if (gameObject.name.Equals("Saer"))
            {
                SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_12);
                // 播放声音
                Level_Audio_Level_2_2.Instance.Level_2_2_SaerBoatFx.PlayClip();
            }

            CurState = NormalState.Trigger;
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            if (CurState == NormalState.Trigger)
            {
                if (clickFall)
                {
                    StopAllCoroutines();
                    gameObject.SetActive(false);
                }
                else
                {
                    CurState = NormalState.Idle;
                }
            }
        }
    }
}
