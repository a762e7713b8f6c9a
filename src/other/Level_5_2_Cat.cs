/*
 * A clickable cat whose click sequence ends with the object hidden, plus a bombing strike across
 * the scene. Each click advances the state from Idle through Click_1 to Click_4, and the object is
 * deactivated when the Click_4 animation finishes. DropBomb plays a sound, tints the screen red,
 * and runs repeated area damage through singleDamagerGo. It also schedules 19 to 24 gravity
 * bullets at shuffled drop points, each a random 0 to 0.2 seconds after the previous one. The
 * camera shake and the tint are timed from the last drop.
 */
using DG.Tweening;
using game.Bullet;
using game.Detail;
using game.manager;
using game.Other;
using plug;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Level_5_2_Cat : ClickableItem, IAnimatorController, IPlug
    {
        public data.FxAudioSourceClip Hero_FireDragon_Skill_3_Fx;

        [SerializeField]
        private DamagerParameter skillDamagerParameter;
        [SerializeField]
        public SingleDamagerGo singleDamagerGo;
        [SerializeField]
        public Transform dropParent;
        public Queue<Transform> dropPosList;
        Queue<Transform> list;
        [SerializeField]
        public so.BulletData bulletData;

        private Level_5_2_Cat_AnimController animController;

        private float delayTime;

        CatState curState
        {
            get
            {
                return animController.CurState;
            }
            set
            {
                animController.SetAnim(value);
            }
        }

        private void Awake()
        {
            animController = new Level_5_2_Cat_AnimController(this);
            // The controller must exist before curState is assigned, because the setter goes
            // through it.
            curState = CatState.Idle;

            list = new Queue<Transform>();
            dropPosList = new Queue<Transform>();
            // Every child of dropParent becomes a drop point. They are kept here in scene order
            // and shuffled when a round of drops needs them.
            for (int i = 0; i < dropParent.childCount; i++)
            {
                dropPosList.Enqueue(dropParent.GetChild(i));
            }

            // Sets the damage parameters on singleDamagerGo at frame end, then deactivates its
            // object.
            this.FrameEndExecute(() =>
            {
                singleDamagerGo.SetDamager(skillDamagerParameter);
                singleDamagerGo.gameObject.SetActive(false);
            });
        }

        protected override void OnCursorClick()
        {
            switch (curState)
            {
                case CatState.Idle:
                    curState = CatState.Click_1;
                    break;
                case CatState.Click_1:
                    curState = CatState.Click_2;

                    break;
                case CatState.Click_2:
                    curState = CatState.Click_3;
                    break;
                case CatState.Click_3:
                    curState = CatState.Click_4;

                    break;
            }
        }

        private void PlayAudioFx()
        {
            Level_Audio_Level_5_2.Instance.Level_5_2_Xiaomei_ClickFx.PlayClip();
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_39);
        }

        public void DropBomb()
        {
            Hero_FireDragon_Skill_3_Fx.PlayClip();
            ui.ColorFilter_Panel.ShowMask(Color.red, 0.5f);
            // Runs MaxTargetNum times, AtkInterval apart. Each run damages every target returned
            // by FindAttackTargets(Vector3.zero, 30).
            GameShowController.Instance.LoopDelayExecute(skillDamagerParameter.AtkInterval, skillDamagerParameter.MaxTargetNum, index =>
            {
                foreach (var target in singleDamagerGo.Damager.normalCauseDamager.FindAttackTargets(Vector3.zero, 30))
                {
                    singleDamagerGo.Damager.NormalCauseDamage(target);
                }
            });
            // The direction is picked once, 50/50, and shared by every bomb of this strike.
            bool toRight = Extend.RandomBy100Percent(50);
            // The int overload of Range gives 18 to 23. DelayDrop then schedules one more drop
            // than this value.
            int count = UnityEngine.Random.Range(18, 24);
            // delayTime is reset to zero, and DelayDrop adds up the random gaps, so afterwards it
            // holds the time of the last drop. If the gaps sum to 2.3 seconds, the shake gets 3.3
            // and the mask is hidden 3.3 seconds after the strike starts.
            delayTime = 0;
            DelayDrop(count, toRight);
            CameraShake.Instance.ShakeCamera(1, delayTime + 1);
            GameShowController.Instance.DelayExecute(delayTime + 1f, () =>
             {
                 ui.ColorFilter_Panel.HideMask(0.5f);
             });
        }

        /// <summary>
        /// Schedules one drop, then recurses with index - 1 until index reaches 0. A call with
        /// index n therefore schedules n + 1 drops at cumulative random delays.
        /// </summary>
        private void DelayDrop(int index, bool toRight)
        {
            var time = UnityEngine.Random.Range(0f, 0.2f);
            delayTime += time;
            GameShowController.Instance.DelayExecute(delayTime, () =>
            {
                // The queue is checked when each drop fires, not when it is scheduled. An empty
                // queue is replaced by a fresh shuffle of dropPosList.
                if (list.Count < 1)
                {
                    list = Shuffle.ShuffleItem(dropPosList);
                }
                DropBomb(list.Dequeue().position, toRight);
            });
            if (index > 0)
            {
                DelayDrop(index - 1, toRight);
            }
        }

        private void DropBomb(Vector3 randomPos, bool toRight = false)
        {
            BulletManager.Instance.DropGravityBullet(bulletData, randomPos, toRight, singleDamagerGo.Damager, singleDamagerGo.Damager.normalCauseDamager, null);
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // Deactivating after Click_4 ends the sequence; no other state has a completion
            // action.
            switch (curState)
            {
                case CatState.Click_4:
                    gameObject.SetActive(false);
                    break;
            }
        }
    }
}
