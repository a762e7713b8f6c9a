/*
 * A single mushroom patch that cycles through three colours and can be picked into the basket.
 * GrowMushroom takes the next colour from a queue that Shuffle.ShuffleItem refills from Blue, Red
 * and Yellow, then plays that colour's Spawn animation. Map_4_MushroomAnimController holds the
 * state, and AnimatorStateComplete drives the cycle. Spawn leads to Idle and a 40 s timer that
 * sends an unpicked mushroom Back. Back regrows after 1 s, and Pick adds the colour to the basket
 * and regrows after 120 s. Only the Idle states accept interaction.
 */
using DG.Tweening;
using game.Detail;
using game.manager;
using game.Other;
using plug;
using Player;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

namespace other
{
    public class Map_4_Mushroom : InteractiveableTouchObj, IAnimatorController
    {
        [SerializeField] Transform interactivePoint;

        Map_4_MushroomAnimController animator;
        Map4_Mushroom mushroomType;

        /// <summary>
        /// Seconds before regrowing after a pick; static, so every patch shares it.
        /// </summary>
        static float pickCd = 120;
        /// <summary>
        /// Seconds an unpicked mushroom stays in Idle before it goes Back.
        /// </summary>
        static float replaceCd = 40;
        float replaceDelay = 1;

        Queue<Map4_Mushroom> oriMushroom;
        Queue<Map4_Mushroom> randomMushroom;

        /// <summary>
        /// Reading returns the controller's state; assigning plays the matching animation through
        /// SetAnim.
        /// </summary>
        Map_4_MushroomState curState { get => animator.CurState; set => animator.SetAnim(value); }

        public override bool CanInteravtive
        {
            get
            {
                return (curState != Map_4_MushroomState.Blue_Idle && curState != Map_4_MushroomState.Red_Idle && curState != Map_4_MushroomState.Yellow_Idle) ? false : true;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            animator = new Map_4_MushroomAnimController(this);
            curState = Map_4_MushroomState.Blue_Idle;
            randomMushroom = new Queue<Map4_Mushroom>();
            oriMushroom = new Queue<Map4_Mushroom>();
            oriMushroom.Enqueue(Map4_Mushroom.Blue);
            oriMushroom.Enqueue(Map4_Mushroom.Red);
            oriMushroom.Enqueue(Map4_Mushroom.Yellow);
            GrowMushroom();
        }


        protected override void OnPlayerInteractive(InputAction.CallbackContext context)
        {
            StopAllCoroutines();
            PlayerController.Instance.ChangeState(PlayerState.Run);
            PlayerController.Instance.PlayerWalkToTarget(interactivePoint.position, () =>
            {//根据蘑菇类型更换播放播放的动画
                // If the mushroom left Idle during the walk, no case matches and the state stays,
                // yet the pull sound and Pull pose still play.
                switch (curState)
                {
                    case Map_4_MushroomState.Blue_Idle:
                        curState = Map_4_MushroomState.Blue_Pick;
                        break;
                    case Map_4_MushroomState.Red_Idle:
                        curState = Map_4_MushroomState.Red_Pick;
                        break;
                    case Map_4_MushroomState.Yellow_Idle:
                        curState = Map_4_MushroomState.Yellow_Pick;
                        break;
                }
                data.AudioFxSo.Instance.Map_4_PullFx.PlayClip();
                PlayerController.Instance.ChangeState(PlayerState.Pull);
                PlayerController.Instance.FaceToTarget(this.transform.position);
            });

        }


        #region 动画控制器
        private void SkillTrigger()
        {
            // mushroomType is the colour chosen in GrowMushroom, so the basket receives the colour
            // that was shown.
            Map_4_Basket.Instance.AddMushroomToBasket(mushroomType);
        }

        void GrowMushroom()
        {
            // Refills only when empty; otherwise colours already queued are used first.
            if (randomMushroom.Count < 1) randomMushroom = Shuffle.ShuffleItem(oriMushroom);
            mushroomType = randomMushroom.Dequeue();
            switch (mushroomType)
            {
                case Map4_Mushroom.Red:
                    curState = Map_4_MushroomState.Red_Spawn;
                    break;
                case Map4_Mushroom.Yellow:
                    curState = Map_4_MushroomState.Yellow_Spawn;
                    break;
                case Map4_Mushroom.Blue:
                    curState = Map_4_MushroomState.Blue_Spawn;
                    break;
            }
        }

        void SpawnMushroomComplete()
        {
            switch (curState)
            {
                case Map_4_MushroomState.Blue_Spawn:
                    curState = Map_4_MushroomState.Blue_Idle;
                    break;
                case Map_4_MushroomState.Red_Spawn:
                    curState = Map_4_MushroomState.Red_Idle;
                    break;
                case Map_4_MushroomState.Yellow_Spawn:
                    curState = Map_4_MushroomState.Yellow_Idle;
                    break;
            }
            // Example: a Red mushroom finishes spawning and idles, and 40 s later
            // ReplaceRandomMushroom sends it Back unless it is being picked.
            this.DelayExecute(replaceCd, ReplaceRandomMushroom);
        }

        void ReplaceRandomMushroom()
        {
            StopAllCoroutines();
            // A mushroom no longer in Idle, such as one being picked, is left alone.
            switch (curState)
            {
                case Map_4_MushroomState.Blue_Idle:
                    curState = Map_4_MushroomState.Blue_Back;
                    break;
                case Map_4_MushroomState.Red_Idle:
                    curState = Map_4_MushroomState.Red_Back;
                    break;
                case Map_4_MushroomState.Yellow_Idle:
                    curState = Map_4_MushroomState.Yellow_Back;
                    break;
            }
        }


        public void AnimatorStateEnter()
        {
        }


        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case Map_4_MushroomState.Blue_Spawn:
                case Map_4_MushroomState.Red_Spawn:
                case Map_4_MushroomState.Yellow_Spawn:
                    SpawnMushroomComplete();
                    break;
                case Map_4_MushroomState.Blue_Pick:
                case Map_4_MushroomState.Red_Pick:
                case Map_4_MushroomState.Yellow_Pick:
                    SkillTrigger();
                    // After a pick, the patch waits 120 s before GrowMushroom spawns the next
                    // colour.
                    this.DelayExecute(pickCd, GrowMushroom);
                    break;
                case Map_4_MushroomState.Blue_Back:
                case Map_4_MushroomState.Red_Back:
                case Map_4_MushroomState.Yellow_Back:
                    // A mushroom that went Back is replaced after 1 s, so an ignored patch changes
                    // colour about every 41 s plus animation time.
                    this.DelayExecute(replaceDelay, GrowMushroom);
                    break;
            }
        }
        #endregion
    }
}
