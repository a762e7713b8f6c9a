/*
 * Walks the captain through a scripted three-point route and then reports back to the caller.
 * CaptainWalk stores the callback, plays the walk animation and starts a WaitExecute poll. That
 * poll uses MoveToPoint1 as its stepping action and a 0.1-unit distance check on point_1 as its
 * condition. StartToPoint2 then teleports to point_2, mirrors the sprite and polls toward point_3
 * in the same way. Complete fires the callback and restores scale and the idle animation.
 */
using UnityEngine;
using UnityEngine.Events;
using tool;

namespace other
{
    public class BellCaptain : BellEnemy
    {
        [SerializeField] private Transform point_1;
        [SerializeField] private Transform point_2;
        [SerializeField] private Transform point_3;

        /// <summary>
        /// Units per second; each step multiplies it by Time.deltaTime, so at 60 fps a frame moves
        /// 0.05 units.
        /// </summary>
        private float moveSpeed = 3;

        private UnityAction completeAction;

        public void CaptainWalk(UnityAction completeAction)
        {
            // Each call overwrites the stored callback, so only the latest caller is notified by
            // Complete.
            this.completeAction = completeAction;
            SetAnim(game.AnimaHash.state_Walk);
            this.WaitExecute(() => !transform.DisLongerThan(point_1.position, 0.1f), StartToPoint2, MoveToPoint1);
        }

        void MoveToPoint1()
        {
            transform.position = Vector2.MoveTowards(transform.position, point_1.position, moveSpeed * Time.deltaTime);
        }

        void StartToPoint2()
        {
            transform.position = point_2.position;
            // A negative x scale flips the sprite for the second leg; Complete resets it to
            // Vector3.one.
            transform.localScale = new Vector3(-1, 1, 1);
            this.WaitExecute(() => !transform.DisLongerThan(point_3.position, 0.1f), Complete, MoveToPoint3);
        }

        void MoveToPoint3()
        {
            transform.position = Vector2.MoveTowards(transform.position, point_3.position, moveSpeed * Time.deltaTime);
        }

        void Complete()
        {
            completeAction?.Invoke();
            transform.localScale = Vector3.one;
            SetAnim(game.AnimaHash.state_Idle);
        }

        private void BellRing()
        {
            Level_Audio_Level_2_1.Instance.Level_2_1_BellRingFx.PlayClip();
        }
    }
}
