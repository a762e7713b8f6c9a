/*
 * Map 5 boss that walks the path mostly in shadow and surfaces at up to four stop points. Its
 * state lives in the anim controller: baynaState reads and writes it, and AnimatorStateEnter and
 * AnimatorStateComplete advance it as clips start and finish. SetTargetPos starts the fight with
 * the stop indices, ChangeMoveDir fires the matching stop as each nav point is reached, an idle
 * timer ends each stop, and ShadowBreak stuns her while she is surfaced. IdleState records which
 * stop she is at, so the stun can return her to the right idle.
 */
using plug;
using UnityEngine;
using UnityEngine.Events;
using data;
using item;

namespace Enemy
{
    public class Map5WitchBayna : UnstoppableEnemy, IPlayerLight, so.BossEnemy
    {
        /// <summary>
        /// No copy of the state is kept here; the getter reports the controller's current state and
        /// the setter asks the controller to play that state.
        /// </summary>
        private Map_5_Bayna_State baynaState
        {
            get
            {
                return baynaEnemyAnim.BaynaCurState;
            }
            set
            {
                baynaEnemyAnim.SetAnim(value);
            }
        }
        /// <summary>
        /// Nav indices of the four stops; they are -1 after each pop until SetTargetPos sets them.
        /// </summary>
        int stop_1_Index;
        int stop_2_Index;
        int stop_3_Index;
        int stop_4_Index;
        Map_5_Bayna_EnemyAnimController baynaEnemyAnim;

        [SerializeField]
        float idle_1_Time = 4;
        [SerializeField]
        float idle_2_Time = 4;
        [SerializeField]
        float idle_3_Time = 4;

        /// <summary>
        /// Ends each stop; its time-over event calls IdleComplete.
        /// </summary>
        other.TimeThing idleTimeThing;

        [SerializeField]
        FxAudioSourceClip enterFx;
        [SerializeField]
        LoopAudioClipFx transformFx;
        [SerializeField]
        FxAudioSourceClip shadowFx;


        protected override void ComponentInit()
        {
            idleTimeThing = new other.TimeThing();
            idleTimeThing.TimeOverAddListener(IdleComplete);
            base.ComponentInit();
        }

        protected override void SetEnemyMove()
        {
            enemyMoveable = new BossMove(TempParameter.moveableParameter, this);
        }

        protected override void SetAnimator()
        {
            baynaEnemyAnim = new Map_5_Bayna_EnemyAnimController(this);
            animator = baynaEnemyAnim;
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            stop_1_Index = -1;
            stop_2_Index = -1;
            stop_3_Index = -1;
            stop_4_Index = -1;
            // The passed flags make each stop fire only once per pop.
            passed_1 = false;
            passed_2 = false;
            passed_3 = false;
            passed_4 = false;
        }

        public void SetTargetPos(int stop_1, int stop_2, int stop_3, int stop_4)
        {
            stop_1_Index = stop_1;
            stop_2_Index = stop_2;
            stop_3_Index = stop_3;
            stop_4_Index = stop_4;
            // Within this class, damage is turned back on only when an ExitShadow clip starts or
            // when ShadowBreak runs.
            DisableCharacter();
            enemyDamageable.Enable(false);

            other.Level_Audio_Level_5_1.Instance.Level_5_1_Bayna_EnterFx.PlayClip();
            other.CameraShake.Instance.ShakeCamera(5, 1.68f, null);

            Debug.Log($"SetTargetPos: stop_1:{stop_1_Index} stop_2:{stop_2_Index}");

            baynaState = Map_5_Bayna_State.Enter;
            enemyMoveable.FaceToTarget(new Vector2(-999, 0));
            // The world HP bar is shown 3.3 seconds after the entry starts.
            this.DelayExecute(3.3f, () =>
            {
                enemyDamageable.worldHpBar.AppearHpBar();
            });
        }

       

        void Stop_In_Point_1(int index)
        {
            DisableCharacter();
            enemyMoveable.FaceToTarget(new Vector2(-999, 0));
            baynaState = Map_5_Bayna_State.ExitShadow;
            // This moves to the idle only if nothing changed the state within 1.8 seconds. If the
            // ExitShadow clip finishes first, AnimatorStateComplete has already switched to Dizzy
            // and this does nothing.
            this.DelayExecute(1.8f, () =>
            {
                if (baynaState == Map_5_Bayna_State.ExitShadow)
                {
                    baynaState = Map_5_Bayna_State.Idle_1;
                }
            });
            // The value is 1 or 2, telling stops one and two apart for IdleComplete and
            // CheckDizzyResume.
            IdleState = index;
            idleTimeThing.InitWaitTime(idle_1_Time, idle_1_Time);
            idleTimeThing.Start();
        }

        void Stop_In_Point_2()
        {
            DisableCharacter();
            enemyMoveable.FaceToTarget(new Vector2(-999, 0));
            baynaState = Map_5_Bayna_State.ExitShadow;
            this.DelayExecute(1.8f, () =>
            {
                if (baynaState == Map_5_Bayna_State.ExitShadow)
                {
                    baynaState = Map_5_Bayna_State.Idle_2;
                }
            });
            // A value of 3 sends IdleComplete to Idle_2_Exit and sends CheckDizzyResume back to
            // Idle_2.
            IdleState = 3;
            idleTimeThing.InitWaitTime(idle_2_Time, idle_2_Time);
            idleTimeThing.Start();
        }

        void Stop_In_Point_3()
        {
            DisableCharacter();
            enemyMoveable.FaceToTarget(new Vector2(-999, 0));
            baynaState = Map_5_Bayna_State.ExitShadow;
            this.DelayExecute(1.8f, () =>
            {
                if (baynaState == Map_5_Bayna_State.ExitShadow)
                {
                    baynaState = Map_5_Bayna_State.Idle_3_Enter;
                }
            });
            // A value of 4 pairs with Idle_3_Exit on completion and with Idle_3_Enter after a
            // stun.
            IdleState = 4;
            idleTimeThing.InitWaitTime(idle_3_Time, idle_3_Time);
            idleTimeThing.Start();
        }



        void IdleComplete()
        {
            // When the timer ends outside an idle state, for example while Dizzy, it is ignored
            // and IdleState keeps its value.
            switch (baynaState)
            {
                case Map_5_Bayna_State.Idle_1:
                case Map_5_Bayna_State.Idle_2:
                case Map_5_Bayna_State.Idle_3_Enter:
                case Map_5_Bayna_State.Idle_3:
                    break;
                default:
                    return;
            }

            // Stops one and two go straight back into shadow; stops three and four play an exit
            // clip whose completion leads to EnterShadow.
            switch (IdleState)
            {
                case 1:
                case 2:
                    baynaState = Map_5_Bayna_State.EnterShadow;
                    break;
                case 3:
                    baynaState = Map_5_Bayna_State.Idle_2_Exit;
                    break;
                case 4:
                    baynaState = Map_5_Bayna_State.Idle_3_Exit;
                    break;
            }
            IdleState = -1;
        }

        /// <summary>
        /// Runs when the DizzyResume clip completes: with IdleState 3 she returns to Idle_2, and
        /// with -1 she goes back into shadow.
        /// </summary>
        public void CheckDizzyResume()
        {
            switch (IdleState)
            {
                case 1:
                case 2:
                    baynaState = Map_5_Bayna_State.Idle_1;
                    break;
                case 3:
                    baynaState = Map_5_Bayna_State.Idle_2;
                    break;
                case 4:
                    baynaState = Map_5_Bayna_State.Idle_3_Enter;
                    break;
                default:
                    baynaState = Map_5_Bayna_State.EnterShadow;
                    break;
            }
        }

        void EnterShadow()
        {
            // Runs as the EnterShadow clip completes: damage is turned off until she surfaces
            // again, and AnimatorStateComplete then sets Walk.
            DisableCharacter(false);
            enemyDamageable.Enable(false);
            FxPlayer.PlayFx("Fx_Redhair_ShadowExit", CenterPos);
        }
        public void ShadowBreak()
        {
            // A break while she is already entering shadow is ignored, so she cannot be stunned
            // during that clip.
            if (baynaState == Map_5_Bayna_State.EnterShadow)
            {
                return;
            }

            DisableCharacter();
            enemyDamageable.Enable();
            PlayShadowAudioFx();

            FxPlayer.PlayFx("Fx_Redhair_ShadowExit", CenterPos);

            // The running idle timer is given the stun time through RunTimeDecrease; a finished
            // timer is left alone.
            if (!idleTimeThing.isComplete)
            {
                idleTimeThing.RunTimeDecrease(other.Map5Thing.Instance.BaynaEnemyStunTime);
            }
            
            // The stun chain is Dizzy now, DizzyResume after BaynaEnemyStunTime seconds, then
            // CheckDizzyResume when that clip completes.
            baynaState = Map_5_Bayna_State.Dizzy;
            StatusContainer.AddAbnormal(other.StateType.Dizzy);
            this.DelayExecute(other.Map5Thing.Instance.BaynaEnemyStunTime, () =>
            {
                baynaState = Map_5_Bayna_State.DizzyResume;
                StatusContainer.RemoveAbnormal(other.StateType.Dizzy);
            });
        }

        void PlayShadowAudioFx()
        {
            other.Level_Audio_Level_5_1.Instance.Level_5_1_Bayna_ShadowFx.PlayClip();
            // Also stops the looping transform sound that started when EnterShadow began.
            other.Level_Audio_Level_5_1.Instance.Level_5_1_Bayna_TransformFx.StopClip();
        }

        public void ShadowResume()
        {

        }

        bool passed_1, passed_2, passed_3, passed_4;
        int IdleState;

        protected override void OnUpdate()
        {
            // No walking once she is dead or while the move component forbids it.
            if(baynaState == Map_5_Bayna_State.Dead)
            {
                return;
            }
            if (!enemyMoveable.CanMove)
            {
                return;
            }
            WalkToPathPoint();
        }

        public override void ChangeMoveDir(other.NavPoint navPoint)
        {
            //走到另外一个导航点
            if(navPoint.Index != curIndex + 1)
            {
                return;
            }
            curIndex = navPoint.Index;
            // Reaching the End point calls ImiDie and skips the stop checks.
            if(navPoint.type == other.PointType.End)
            {
                enemyDamageable.ImiDie();
                return;
            }

            //如果是暂停点
            if (navPoint.Index == stop_1_Index && !passed_1)
            {
                passed_1 = true;
                Stop_In_Point_1(1);
            }
            if (navPoint.Index == stop_2_Index && !passed_2)
            {
                passed_2 = true;
                Stop_In_Point_1(2);
                return;
            }
            if (navPoint.Index == stop_3_Index && !passed_3)
            {
                passed_3 = true;
                Stop_In_Point_2();
                return;
            }
            if (navPoint.Index == stop_4_Index && !passed_4)
            {
                passed_4 = true;
                Stop_In_Point_3();
            }
        }

        public override void OnDie()
        {
            other.Level_Audio_Level_5_1.Instance.Level_5_1_Bayna_TransformFx.StopClip();

            baynaState = Map_5_Bayna_State.Dead;
            // The death effect is disabled; AnimatorStateComplete calls OnDeadAnimComplete when
            // the Dead clip ends.
            bodySize.DisableDeadFx(true);
            DieRemove();
        }

        public override void AnimatorStateEnter()
        {
            // Side effects tied to a clip's start: the transform loop for EnterShadow, and damage
            // on plus an effect for ExitShadow.
            switch (baynaState)
            {
                case Map_5_Bayna_State.EnterShadow:
                    other.Level_Audio_Level_5_1.Instance.Level_5_1_Bayna_TransformFx.PlayClip();
                    break;
                case Map_5_Bayna_State.ExitShadow:
                    enemyDamageable.Enable();
                    FxPlayer.PlayFx("Fx_Redhair_ShadowExit", CenterPos);
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            // Transitions on clip end. Idle_1, Idle_2, Idle_3, Walk and Dizzy have no entry here
            // and change only through timers, stuns or stops.
            switch (baynaState)
            {
                case Map_5_Bayna_State.Enter:
                    baynaState = Map_5_Bayna_State.EnterShadow;
                    break;
                case Map_5_Bayna_State.DizzyResume:
                    CheckDizzyResume();
                    break;
                case Map_5_Bayna_State.EnterShadow:
                    other.Level_Audio_Level_5_1.Instance.Level_5_1_Bayna_TransformFx.StopClip();
                    EnterShadow();
                    baynaState = Map_5_Bayna_State.Walk;
                    break;
                case Map_5_Bayna_State.ExitShadow:
                    baynaState = Map_5_Bayna_State.Dizzy;
                    break;
                case Map_5_Bayna_State.Idle_2_Exit:
                    baynaState = Map_5_Bayna_State.EnterShadow;
                    break;
                case Map_5_Bayna_State.Idle_3_Enter:
                    baynaState = Map_5_Bayna_State.Idle_3;
                    break;
                case Map_5_Bayna_State.Idle_3_Exit:
                    baynaState = Map_5_Bayna_State.EnterShadow;
                    break;
                case Map_5_Bayna_State.Dead:
                    OnDeadAnimComplete();
                    break;
            }
        }
    }
}
