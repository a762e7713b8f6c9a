/*
 * Runs one lake altar, a keeper that accepts a rune stone and, once triggered, counts toward
 * waking the LakeFairy. While Inactive it loops a wave animation: a random 5–8 s delay moves it to
 * Idle, and when Idle completes it returns to Inactive and schedules the next wave. AlterActive
 * moves an Inactive or Idle altar to Trigger, and the end of Trigger makes it Active and calls
 * LakeFairy.UnlockAlter. The static list tracks every live altar so that glow can be toggled on
 * all of them at once.
 */
using System.Collections.Generic;
using game;
using game.Other;
using plug;
using tool;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

namespace other
{
    public class LakeFairyAlter : item.PickableKeeper, game.Other.IAnimatorController, IPlug
    {
        /// <summary>
        /// Each altar adds itself in Awake and removes itself in OnDestroy.
        /// </summary>
        public static List<LakeFairyAlter> AllPickableKeepers = new List<LakeFairyAlter>();
        
        public static void AddAllGlow()
        {
            foreach (var keeper in AllPickableKeepers)
            {
                keeper.AddGlow();
            }
        }
        
        public static void RemoveAllGlow()
        {
            foreach (var keeper in AllPickableKeepers)
            {
                keeper.RemoveGlow();
            }
        }

        private LakeFairAlterAnimController animController;

        private GameObject handPoint;
        public bool isActive; 

        public override bool PlayerCanPut
        {
            get
            {
                // Only an Inactive altar accepts a stone, so one in its Idle wave rejects it even
                // though AddGlow still highlights it.
                if (curState != LakeFairAlterState.Inactive)
                {
                    return false;
                }

                return Mono_Singleton<game.MarkPoint>.Instance.PlayerPickType == pick.PickableType.RuneStone;
            }
        }

        private RenderVisualChanger vc;

        private LakeFairAlterState curState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }

        private Vector2 timeRange = new Vector2(5, 8f);

        protected override void Awake()
        {
            base.Awake();
            animController = new LakeFairAlterAnimController(this);
            handPoint = transform.Find("HandPoint").gameObject;
            handPoint.SetActive(false);
            vc = new RenderVisualChanger(GetComponent<SpriteRenderer>());
            curState = isActive ? LakeFairAlterState.Active : LakeFairAlterState.Inactive;
            AllPickableKeepers.Add(this);
            // Random.Range with floats gives a delay anywhere from 5 to 8 seconds.
            Mono_Extend.DelayExecute(this, Random.Range(timeRange.x, timeRange.y), LakeWave);
        }

        private void Start()
        {
            Mono_Extend.DelayExecute(this, 0.1f, () =>
            {
                // An altar marked active in the scene counts toward the fairy's three unlocks
                // without being triggered, 0.1 s after Start.
                if (isActive)
                {
                    LakeFairy.Instance.UnlockAlter();
                }
            });
        }

        private void AlterGlow()
        {
            so.SingletonSo<data.EggAudioFxSo>.Instance.Level_1_4_FaZhenGlowFx.PlayClip();
        }

        protected override void OnDestroy()
        {
            AllPickableKeepers.Remove(this);
        }

        private void AddGlow()
        {
            if (curState == LakeFairAlterState.Inactive || curState == LakeFairAlterState.Idle)
            {
                handPoint.SetActive(true);
                vc.AddVisual(VisualState.Glow);
            }
        }

        private void RemoveGlow()
        {
            handPoint.SetActive(false);
            // RemoveGlow has no state check, unlike AddGlow.
            vc.RemoveVisual(VisualState.Glow);
        }

        private void LakeWave()
        {
            // The wave loop ends here once the altar is in Trigger or Active, since no new delay
            // is scheduled.
            if (curState != LakeFairAlterState.Inactive) return;
            curState = LakeFairAlterState.Idle;
        }


        #region 动画组件

        public void AnimatorStateEnter()
        {
            if (curState == LakeFairAlterState.Trigger)
            {
                so.SingletonSo<data.EggAudioFxSo>.Instance.Level_1_4_ThrowStoneFx.PlayClip();
            }
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case LakeFairAlterState.Trigger:
                    curState = LakeFairAlterState.Active;
                    // The unlock is reported only after the Trigger clip completes.
                    LakeFairy.Instance.UnlockAlter();
                    break;
                case LakeFairAlterState.Idle:
                    curState = LakeFairAlterState.Inactive;
                    Mono_Extend.DelayExecute(this, Random.Range(timeRange.x, timeRange.y), LakeWave);
                    break;
            }
        }

        #endregion

        public void AlterActive()
        {
            if (curState == LakeFairAlterState.Inactive || curState == LakeFairAlterState.Idle)
            {
                curState = LakeFairAlterState.Trigger;
            }
        }
    }
}
