/*
 * Pooled egg that traps a soldier. RootSoldier roots and hides the soldier, damages it repeatedly
 * through the spider girl and starts a countdown. Clicks shorten the countdown by clickTime, and
 * Update breaks the egg when it runs out. The soldier's death also ends the trap. DestroyTrigger
 * frees the soldier, and the end of the Destroy animation returns the egg to the pool.
 */
using game;
using game.Other;
using plug;
using soldier;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace other
{
    public class SpiderGirlEgg : MonoPoolObj, IAnimatorController, IPlug, SceneClickable
    {
        [SerializeField]
        private float rootTime = 10;
        [SerializeField]
        private float clickTime = 3;

        /// <summary>
        /// Remaining trap time in seconds, set from rootTime and reduced by frames and clicks.
        /// </summary>
        private float curTime;

        private static string Name { get { return "SpiderGirlEgg"; } }

        public BaseSoldier soldier;

        private static string Path = "Prefab/Other/Items/" + Name;

        private SpiderGirlEgg_State curState { get { return animController.CurState; } set { animController.SetAnim(value); } }
        private SpiderGirlEgg_AnimController animController;

        protected override void OnAwake()
        {
            base.OnAwake();
            animController = new SpiderGirlEgg_AnimController(this);
        }

        public static SpiderGirlEgg Load()
        {
            return Mono_Singleton<PoolManager>.Instance.PopObj<SpiderGirlEgg>(Name, Path, 1);
        }

        public void SceneClick()
        {
            if (curState == SpiderGirlEgg_State.Destroy) return;

            // With rootTime 10, clickTime 3 and no time passing, clicks leave 7, 4 and 1. The
            // fourth click finds 1 ≤ 3 and breaks the egg.
            if (curTime <= clickTime) { curTime = 0; DestroyEgg(); return; }
            curState = SpiderGirlEgg_State.Click;
            curTime -= clickTime;
        }

        private void Update()
        {
            // Destruction waits for Idle or Click. An egg still in Appear breaks only after that
            // animation completes and switches it to Idle.
            if (curTime <= 0)
            {
                switch (curState)
                {
                    case SpiderGirlEgg_State.Idle:
                    case SpiderGirlEgg_State.Click:
                        DestroyEgg(); return;
                }   
            }
            if(curTime > 0)
            {
                curTime -= Time.deltaTime;
            }
        }

        public virtual void RootSoldier(BaseSoldier rootSoldier, Enemy.DegenerateSpiderGirl degenerateSpiderGirl)
        {
            transform.position = rootSoldier.FeetPos + Vector3.down * 0.5f;

            this.soldier = rootSoldier;
            curTime = rootTime;

            curState = SpiderGirlEgg_State.Appear;
            this.soldier.StatusContainer.AddAbnormal(StateType.Root);
            this.soldier.HideBody();

            this.DelayExecute(5, () => { curState = SpiderGirlEgg_State.Click; });
            // If the soldier dies first, BeforeDie releases it at once instead of after the
            // destroy delay.
            this.soldier.soldierDamageable.AddBeforeDieEvent(BeforeDie);

            this.LoopDelayExecute(1, 10, () => curState == SpiderGirlEgg_State.Destroy, (index) => { degenerateSpiderGirl.SkillCauseDamage(rootSoldier); });

        }

        private void BeforeDie(Damageable damageable)
        {
            curState = SpiderGirlEgg_State.Destroy;
            DestroyTrigger();
        }

        private void DestroyEgg()
        {
            curState = SpiderGirlEgg_State.Destroy;
            // The soldier stays rooted and hidden for 0.28 seconds while the Destroy animation
            // starts.
            this.DelayExecute(0.28f, DestroyTrigger);
        }

        protected virtual void DestroyTrigger()
        {
            // soldier is cleared at the end, so a second call, such as BeforeDie followed by the
            // delayed trigger, does nothing.
            if (soldier == null) return;
            soldier.StatusContainer.RemoveAllAbnormal(StateType.Root);
            soldier.ShowBody();
            soldier.soldierDamageable.RemoveBeforeDieEvent(BeforeDie);
            soldier = null;
        }

        #region 动画接口
        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case SpiderGirlEgg_State.Appear: curState = SpiderGirlEgg_State.Idle; break;
                case SpiderGirlEgg_State.Click: curState = SpiderGirlEgg_State.Idle; break;
                // The egg returns to the pool only when the Destroy animation finishes.
                case SpiderGirlEgg_State.Destroy: ReleaseObj(); break;
            }
        }
        #endregion
    }
}
