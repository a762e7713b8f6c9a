/*
 * A basket that trails the player and carries up to two mushrooms. SetFollowPlayer anchors a stand
 * point behind the player's body and shows the basket. From then on, FixedUpdate walks it toward
 * that point unless it is within 0.2 units, in which case it idles. It also tweens the Moveable's
 * extra speed rate to minSpeed near the player and to 0 beyond 1.2 units. AddMushroomToBasket
 * fills the two slots alternately, and each slot shows only the child object named after its
 * mushroom.
 */
using game;
using game.Other;
using plug;
using Player;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using game.manager;

namespace other
{
    /// <summary>跟随角色的篮子</summary>
    public class Map_4_Basket : SceneGo
    {
        /// <summary>
        /// Extra speed rate used near the player; SetFollowPlayer starts at it and FixedUpdate
        /// tweens back to it.
        /// </summary>
        [SerializeField] float minSpeed = -0.9f;
        [SerializeField] float SpeedChangeTime = 0.5f;
        [SerializeField] Transform playerBack;
        [SerializeField] Animator animator;
        [SerializeField] MoveableParameter moveableParameter;

        BasketState basketState;
        Moveable move;

        [SerializeField] Transform mushRoom_1;
        [SerializeField] Transform mushRoom_2;

        public Map4_Mushroom Map4Mushroom1 { get; set; }
        public Map4_Mushroom Map4Mushroom2 { get; set; }
        /// <summary>
        /// Sum of the two slots' enum values; callers treat a value above 0 as a basket holding
        /// mushrooms.
        /// </summary>
        public int mushroomType => (int)Map4Mushroom1 + (int)Map4Mushroom2;

        public Vector3 standTrans => playerBack.position;

        TweenerCore<float, float, FloatOptions> doTween;


        float leaveRange;
        float enterRange;
        bool isRight;

        /// <summary>
        /// True while the slow rate applies or is being tweened toward, so each crossing of the 1.2
        /// range starts one tween, not one per physics step.
        /// </summary>
        protected bool InSpeedChangeRange;
        protected virtual bool IsInFlagRange => !standTrans.DisLongerThan(RealPos, 0.2F);
        protected virtual bool SpeedChangeRange => standTrans.DisLongerThan(RealPos, 1.2F);
        public static Map_4_Basket Instance;

        protected override void Awake()
        {
            Instance = this;
            base.Awake();
          
            move = new Moveable(moveableParameter, this);
            // Creates a first tween so FixedUpdate always has one to Kill.
            doTween = DOTween.To(() => { return move.moveSpeed.ExtraRate; }, x => { move.moveSpeed.ExtraRate = x; }, 0, 0.1f).SetEase(Ease.Linear);
            this.gameObject.SetActive(false);
            UpdateMushroom_1(Map4_Mushroom.None);
            UpdateMushroom_2(Map4_Mushroom.None);

        }

        public void SetFollowPlayer()
        {
            playerBack.SetParent(PlayerController.Instance.Body);
            // The stand point sits one unit left of and 0.2 above the body's origin in the body's
            // local space, so it moves with the player.
            playerBack.localPosition = new Vector3(-1, 0.2f, 0);
            this.transform.position = playerBack.position;
            this.gameObject.SetActive(true);
            InSpeedChangeRange = true;
            move.moveSpeed.ExtraRate = minSpeed;

        }

        protected void FixedUpdate()
        {
            if (!IsInFlagRange)
            {
                basketState = BasketState.Walk;
                animator.Play(AnimaHash.state_Walk);
            }
            else
            {
                basketState = BasketState.Idle;
                animator.Play(AnimaHash.state_Idle);
            }

            // Example: the player runs off and the gap passes 1.2, so the rate tweens from -0.9 to
            // 0 over 0.5 s; when the gap closes again it tweens back to -0.9.
            if (SpeedChangeRange && InSpeedChangeRange)
            {
                InSpeedChangeRange = false;
                doTween.Kill();
                doTween = DOTween.To(() => { return move.moveSpeed.ExtraRate; }, x => { move.moveSpeed.ExtraRate = x; }, 0, SpeedChangeTime);
            }
            else if (!SpeedChangeRange && !InSpeedChangeRange)
            {
                InSpeedChangeRange = true;
                doTween.Kill();
                doTween = DOTween.To(() => { return move.moveSpeed.ExtraRate; }, x => { move.moveSpeed.ExtraRate = x; }, minSpeed, SpeedChangeTime);
            }
            Move();
        }


        private void Move()
        {
            if (basketState == BasketState.Walk)
            {
                move.Move(standTrans);
            }
        }

        void UpdateMushroom_1(Map4_Mushroom mushroom)
        {
            Map4Mushroom1 = mushroom;
            UpdateMushroomState(mushRoom_1, mushroom);
        }

        void UpdateMushroom_2(Map4_Mushroom mushroom)
        {
            Map4Mushroom2 = mushroom;
            UpdateMushroomState(mushRoom_2, mushroom);
        }

        void UpdateMushroomState(Transform mushroomTrans, Map4_Mushroom mushroom)
        {
            for (int i = 0; i < mushroomTrans.childCount; i++)
            {
                Transform tran = mushroomTrans.GetChild(i);
                // string.Format yields the enum's name, so for Red only a child named "Red" stays
                // active.
                tran.gameObject.SetActive(tran.name.Equals(string.Format("{0}", mushroom)));
            }
        }

        public void AddMushroomToBasket(Map4_Mushroom type)
        {
            // Trace from empty: Red goes to slot 1 and isRight flips to true, Blue goes to slot 2
            // and it flips back, and a third mushroom overwrites slot 1. A sum of 0 sends the next
            // mushroom to slot 1.
            if (!isRight) UpdateMushroom_1(type);
            else UpdateMushroom_2(type);
            if (mushroomType > 0)
                isRight = !isRight;
            else
                isRight = false;
        }
    }

}
