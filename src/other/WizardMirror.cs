using Enemy;
using game.Other;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The mushroom wizard's mirror, set over an enemy of its side: the enemy is frozen in it and
    /// takes no damage until the mirror breaks, rootTime seconds later or sooner when the player
    /// clicks it (each click takes clickTime off), or until the enemy dies or becomes immune to
    /// control. The mirror then plays its break and goes back to its pool. It plays the egg's
    /// states (Appear, Idle, Click, Destroy).
    /// </summary>
    public class WizardMirror : MonoPoolObj, IAnimatorController, IPlug, SceneClickable
    {
        [SerializeField] protected float rootTime = 10;
        [SerializeField] protected float clickTime = 3;

        protected float curTime;

        private SpiderGirlEgg_AnimController animController;

        /// <summary>
        /// Reads come from the anim controller, and every write plays that animation.
        /// </summary>
        protected SpiderGirlEgg_State curState
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }

        /// <summary>
        /// The wizard whose mirror this is; its damager deals the mirror's hits.
        /// </summary>
        protected Enemy_Map_4_MushWizard wizard => Enemy_Map_4_MushWizard.Instance;

        protected override void OnAwake()
        {
            base.OnAwake();
            animController = new SpiderGirlEgg_AnimController(this);
        }

        public static WizardMirror Load()
        {
            return Mono_Singleton<PoolManager>.Instance.PopObj<WizardMirror>("WizardMirror", "Prefab/Other/Items/WizardMirror", 1);
        }

        public virtual void RootEnemy(BaseEnemy rootEnemy)
        {
            transform.position = rootEnemy.FeetPos + Vector3.down * 0.5f;

            curTime = rootTime;

            curState = SpiderGirlEgg_State.Appear;
            rootEnemy.StatusContainer.AddAbnormal(StateType.Freeze);
            rootEnemy.enemyDamageable.SetInvulnerability(true);

            // Freeze and protection end when the enemy dies, the mirror breaks, or the enemy
            // becomes immune to control, whichever comes first.
            this.WaitExecute(() => !rootEnemy.enemyDamageable.isAlive
                                   || curState == SpiderGirlEgg_State.Destroy
                                   || rootEnemy.StatusContainer.ImmunityControl, () =>
            {
                rootEnemy.StatusContainer.RemoveAbnormal(StateType.Freeze);
                rootEnemy.enemyDamageable.SetInvulnerability(false);
                Complete();
            });
        }

        public void SceneClick()
        {
            if (curState == SpiderGirlEgg_State.Destroy)
            {
                return;
            }
            if (curTime <= clickTime)
            {
                curTime = 0;
                DestroyMirror();
                return;
            }
            curState = SpiderGirlEgg_State.Click;
            curTime -= clickTime;
        }

        private void Update()
        {
            // The time running out breaks the mirror once it stands (Idle) or shakes (Click).
            if (curTime <= 0)
            {
                switch (curState)
                {
                    case SpiderGirlEgg_State.Idle:
                    case SpiderGirlEgg_State.Click:
                        DestroyMirror();
                        return;
                }
            }
            if (curTime > 0)
            {
                curTime -= Time.deltaTime;
            }
        }

        private void DestroyMirror()
        {
            curState = SpiderGirlEgg_State.Destroy;
        }

        /// <summary>
        /// What it held is free: the mirror breaks, if it has not yet.
        /// </summary>
        protected void Complete()
        {
            DestroyMirror();
        }

        #region 动画接口

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case SpiderGirlEgg_State.Appear:
                    curState = SpiderGirlEgg_State.Idle;
                    break;
                case SpiderGirlEgg_State.Click:
                    curState = SpiderGirlEgg_State.Idle;
                    break;
                case SpiderGirlEgg_State.Destroy:
                    ReleaseObj();
                    break;
            }
        }

        #endregion
    }
}
