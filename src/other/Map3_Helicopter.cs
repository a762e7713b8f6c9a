/*
 * Delivers a coin box by helicopter. FlyToTarget flies the helicopter up from below to a drop
 * point 8 units above the target. Complete releases the box there and sends the helicopter on
 * upward, and FallComplete opens the box, pays the coins and fades it out, with each step chained
 * to the next by move callbacks and timed delays.
 */
using DG.Tweening;
using game;
using game.manager;
using tool;
using UnityEngine;

namespace other
{
    /// <summary>
    /// 直升机
    /// </summary>
    public class Map3_Helicopter : Mono_Singleton<Map3_Helicopter>
    {
        [SerializeField] private int coin = 1000;
        [SerializeField] private float speed = 10;
        [SerializeField] private float boxFallSpeed = 5;

        private Transform helicopter;
        private Animator boxAnimator;
        private SpriteRenderer boxSp;
        private Vector3 targetPos;
        private Vector3 dropPos => targetPos + new Vector3(0, 8, 0);

        protected override void Awake()
        {
            base.Awake();
            helicopter = transform.Find("Helicopter");
            boxAnimator = transform.Find("Box").GetComponent<Animator>();
            boxSp = boxAnimator.GetComponent<SpriteRenderer>();
            boxAnimator.gameObject.SetActive(false);
            helicopter.gameObject.SetActive(false);
        }

        public void SetCoin(int coin)
        {
            this.coin = coin;
        }

        public void FlyToTarget(Vector3 target)
        {
            boxAnimator.gameObject.SetActive(false);
            helicopter.gameObject.SetActive(true);
            targetPos = target;
            // For target (3, 0, 0), the helicopter starts at (3, -34, 0), stops at (3, 8, 0) and
            // leaves toward (3, 34, 0).
            var start = new Vector3(target.x, -34, 0);
            helicopter.position = start;
            Transform_Extend.DoSpeedMove(this, helicopter, speed, dropPos, Complete);
        }

        private void Complete()
        {
            boxAnimator.transform.position = dropPos;
            boxAnimator.gameObject.SetActive(true);
            // A zero-duration fade sets alpha to 0 at once, so the 0.7 s fade-in starts from
            // invisible.
            boxSp.DOFade(0, 0);
            boxSp.DOFade(1, 0.7f);
            boxAnimator.Play(AnimaHash.state_Fall);
            item.FadeFxPlayer.PlayFadeFx("Fx_Shadow", targetPos + new Vector3(0, 0.2f, 0), 3, 0.5f, 0);
            var end = new Vector3(targetPos.x, 34, 0);
            Transform_Extend.DoSpeedMove(this, helicopter, speed, end, HelicopterEnd);
            Transform_Extend.DoSpeedMove(this, boxAnimator.transform, boxFallSpeed, targetPos, FallComplete);
        }

        private void HelicopterEnd()
        {
            helicopter.gameObject.SetActive(false);
        }

        private void FallComplete()
        {
            boxAnimator.Play(AnimaHash.state_Trigger);
            this.DelayExecute(1.19f, () =>
            {
                // coin is read when the delay ends, so a SetCoin call made before then changes the
                // payout.
                CoinManager.Instance.GiveCoinWithFx(targetPos + new Vector3(0, 1, 0), coin);
            });
            this.DelayExecute(2.16f, () =>
            {
                // The box is hidden only after its 0.5 s fade-out finishes.
                boxSp.DOFade(0, 0.5f).onComplete = () =>
                {
                    boxAnimator.gameObject.SetActive(false);
                };
                
            });
            
        }
    }
}
