/*
 * Runs an interactive laser frog: when the player presses E while it is Idle, it plays its Skill
 * animation, shakes the camera a second later and deals collider damage through TakeDamage. Its
 * states cycle from Idle to Skill to CoolDown, then to Recover after Cd seconds and back to Idle,
 * and only Idle allows interaction. OnPlayerEnter and OnPlayerExit show and hide a warning object,
 * with the hide deferred one fixed frame so that a quick re-entry keeps it visible.
 */
using data;
using game;
using game.Detail;
using game.manager;
using plug;
using soldier;
using UnityEngine;
using UnityEngine.InputSystem;

namespace other
{
    public class LaserFrog: SceneGo, game.Other.IAnimatorController, IPlug, IInteractiveable, ITouchPlayer
    {
        [SerializeField] private DamagerParameter damagerParameter;
        /// <summary>
        /// Seconds of CoolDown before the frog starts Recover; the value goes straight to
        /// DelayExecute.
        /// </summary>
        [SerializeField] private int Cd = 10;
        
        private plug.ColliderAttackEnemyDamager damager;
        private GameObject warning;
        public LaserFrogAnimController laserFrogAnimController;
        private bool isShow;
        
        public bool CanInteravtive => curState == LaserFrogState.Idle;

        public LaserFrogState curState
        {
            get => laserFrogAnimController.CurState;
            set => laserFrogAnimController.SetAnim(value);
        }

        protected override void Awake()
        {
            base.Awake();
            warning = transform.Find("Warning").gameObject;
            laserFrogAnimController = new LaserFrogAnimController(this);
            // In challenge mode the frog starts in Recover, so it plays that clip and becomes Idle
            // when the clip finishes.
            curState = GameManager.IsChallenge ? LaserFrogState.Recover : LaserFrogState.Idle;
            
            DamagerRealize damagerRealize = new DamagerRealize(damagerParameter);
            damager = new ColliderAttackEnemyDamager(damagerRealize, this);
        }

        protected void OnPlayerInteractive(InputAction.CallbackContext context)
        {
            Mono_Extend.DelayExecute(this, 1f, () =>
            {
                CameraShake.Instance.ShakeCamera(5f, 1f, null);
            });
            
            curState = LaserFrogState.Skill;
            Level_Audio_Level_1_2.Instance.Level_1_2_LaserFrogAtkFx.PlayClip();
            // Reuses the exit path to hide the warning, since the frog is no longer Idle.
            OnPlayerExit();
        }

        public void OnPlayerEnter()
        {
            if (!CanInteravtive) return;
            warning.SetActive(true);
            isShow = true;
        }

        public void OnPlayerExit()
        {
            isShow = false;
            Mono_Extend.DelayFixedFrameExecute(this, () =>
            {
                // A later OnPlayerEnter sets isShow again, which cancels this hide.
                if (!isShow)
                {
                    warning.SetActive(false);
                }
            });
        }

        public void PlayerInteractive(InputAction.CallbackContext context)
        {
            // Only the Started phase fires, so one key press triggers once rather than again on
            // performed or canceled.
            if(context.phase != InputActionPhase.Started) return;
            
            if (!CanInteravtive) return;
            OnPlayerInteractive(context);
            KeyPress.Instance.PressE();
        }

        public virtual void ShowPrompt()
        {
            KeyPress.Instance.ShowEIdle();
        }

        public virtual Transform interActiveTransform => transform;
        

        #region 动画组件

        private void Dage()
        {
            Level_Audio_Level_1_2.Instance.Level_1_2_LaserFrogDageFx.PlayClip();
        }
        
        private void TakeDamage()
        {
            damager.CauseDamage();
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case LaserFrogState.Skill:
                    curState = LaserFrogState.CoolDown;
                    // The lambda sets Recover after Cd seconds; with the default of 10, the frog
                    // is back in Idle 10 s plus the length of the Recover clip after Skill ends.
                    Mono_Extend.DelayExecute(this, Cd, () =>
                    {
                        curState = LaserFrogState.Recover;
                    });
                    break;
                case LaserFrogState.Recover:
                    curState = LaserFrogState.Idle;
                    break;
            }
        }

        #endregion
    }
}
