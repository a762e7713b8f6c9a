/*
 * Holds the enemy movers, each driving a Rigidbody2D. EnemyMove allows movement only in walk
 * animation states while the status container permits it. When isMoveBack is set it walks against
 * currentDir, and it switches off the PathHit child for one fixed frame whenever the direction
 * mode changes. RabbitMove and BossMove make the enemy immune to control and reset moveSpeed
 * whenever speed changes, and BossMove also ignores status changes. Map_2_BossMove adds a
 * two-phase roll whose speed is tweened, and BreadMove stays in place while isBreadRoot is true.
 */
using DG.Tweening;
using Enemy;
using UnityEngine;

namespace plug
{
    #region Enemy
    public class EnemyMove : BaseCharacterMoveable
    {
        private Rigidbody2D rb;
        /// <summary>
        /// All three conditions must hold: the base check, a walk animation state, and no CantMove
        /// status.
        /// </summary>
        public override bool CanMove => base.CanMove && AnimStateLock && StateLock;
        public bool AnimStateLock
        {
            get
            {
                switch (enemy.enemyState)
                {
                    case EnemyState.Walk:
                    case EnemyState.Bone_Walk:
                    case EnemyState.Buff_Walk:
                    case EnemyState.Walk_2:
                    case EnemyState.Walk_3:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public bool StateLock => !enemy.StatusContainer.CantMove;
        private BaseEnemy enemy { get; }
        protected GameObject pathHit { get; private set; }
        public bool isMoveBack { get; protected set; }
        public EnemyMove(MoveableParameter move, BaseEnemy go)
            : base(move, go)
        {
            enemy = go;
            rb = gameObject.GetComponent<Rigidbody2D>();
            // Requires a child named "PathHit"; if it is absent, Find returns null and reading
            // gameObject throws.
            pathHit = enemy.transform.Find("PathHit").gameObject;
        }

        /// <summary>
        /// Clears the move-back mode and re-enables PathHit, so an enemy reused from the pool
        /// starts walking forward.
        /// </summary>
        public override void OnPopGo()
        {
            pathHit.SetActive(true);
            isMoveBack = false;
            base.OnPopGo();
        }

        /// <summary>
        /// MoveToTarget checks CanMove first, while DoForceMoveToTarget does not.
        /// </summary>
        public void MoveToTarget(Vector3 target)
        {
            if (!CanMove)
            {
                return;
            }
            DoForceMoveToTarget(target);
        }
        private void DoForceMoveToTarget(Vector3 target)
        {
            faceDirable.FaceToTarget(target);
            // MoveTowards never overshoots; with Speed 2 and a fixedDeltaTime of 0.02 it moves at
            // most 0.04 units, or stops exactly on the target.
            rb.MovePosition(Vector3.MoveTowards(transform.position, target, Speed * Time.fixedDeltaTime));
        }
        protected override void DoMove(Vector3 target)
        {
            // While moving back, the target is ignored and the enemy walks against currentDir.
            if (!isMoveBack)
            {
                NormalMove(target);
            }
            else
            {
                DirMove(-enemy.currentDir);
            }
        }
        public void MoveDir()
        {
            if (!CanMove)
            {
                return;
            }
            if (!isMoveBack)
            {
                DirMove(enemy.currentDir);
            }
            else
            {
                DirMove(-enemy.currentDir);
            }
        }
        protected void DirMove(Vector2 dir)
        {
            faceDirable.FaceToTarget(dir.x > 0);
            Vector3 posA = transform.position + (Vector3)dir * Speed * Time.fixedDeltaTime;
            rb.MovePosition(posA);
        }

        protected void NormalMove(Vector3 target)
        {
            // Facing follows currentFaceDir and not the target's position.
            faceDirable.FaceToTarget(enemy.currentFaceDir.x > 0);
            rb.MovePosition(Vector3.MoveTowards(transform.position, target, Speed * Time.fixedDeltaTime));
        }

        public void SetMoveEnable(bool enable)
        {
            MoveEnable(enable);
        }

        protected override void AbnormalChange(other.StatusContainer statusContainer)
        {
            // Movement is enabled again as soon as CantMove clears.
            MoveEnable(!statusContainer.CantMove);
            // Both branches hide PathHit and show it again one fixed frame later; only fear turns
            // on move-back mode.
            if (statusContainer.IsFear)
            {
                isMoveBack = true;
                pathHit.SetActive(false);
                go.DelayFixedFrameExecute(() =>
                {
                    pathHit.SetActive(true);
                });
            }
            else
            {
                isMoveBack = false;
                pathHit.SetActive(false);
                go.DelayFixedFrameExecute(() =>
                {
                    pathHit.SetActive(true);
                });
            }
        }
    }
    public class RabbitMove : EnemyMove
    {
        public RabbitMove(MoveableParameter move, BaseEnemy go) : base(move, go)
        {
            // Set in the constructor, so the control immunity is in place before the enemy first
            // moves.
            go.StatusContainer.SetImmunityControl(true);
        }
        protected override void SpeedChange()
        {
            // Resets moveSpeed whenever a change is reported, so speed changes do not persist for
            // this enemy.
            moveSpeed.ResetValue();
        }
    }

    public class BossMove : EnemyMove
    {
        public BossMove(MoveableParameter move, BaseEnemy go) : base(move, go)
        {
            go.StatusContainer.SetImmunityControl(true);
        }
        protected override void SpeedChange()
        {
            moveSpeed.ResetValue();
        }
        /// <summary>
        /// Left empty, so status changes neither disable movement nor start move-back mode, and
        /// PathHit is not toggled.
        /// </summary>
        protected override void AbnormalChange(other.StatusContainer statusContainer)
        {
        }
    }

    public class Map_2_BossMove : BossMove
    {
        /// <summary>
        /// The roll speed ramps between rollStage0 (0) and rollStage1 (30); rollSpeed holds the
        /// current tweened value.
        /// </summary>
        private float rollStage0 = 0;
        private float rollStage1 = 30;
        private float rollSpeed = 10;
        private Map_2_Boss boss;
        private DG.Tweening.Core.TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions> doTween;
        /// <summary>
        /// While the boss is rolling, the tweened rollSpeed replaces the normal speed in every move
        /// call.
        /// </summary>
        public override float Speed
        {
            get => boss.IsRolling ? rollSpeed : base.Speed;
        }

        public Map_2_BossMove(MoveableParameter move, Map_2_Boss go) : base(move, go)
        {
            boss = go;
        }
        protected override void DoMove(Vector3 target)
        {
            if (boss.IsRolling)
            {
                if (!isMoveBack)
                {
                    NormalMove(target);
                }
                else
                {
                    DirMove(-boss.currentDir);
                }
            }
            else
            {
                base.DoMove(target);
            }
        }

        /// <summary>
        /// Splits rollTime into two equal halves; isMoveBack is !faceToRight in the first half and
        /// faceToRight in the second, so the roll reverses direction at the midpoint.
        /// </summary>
        public void RollTime(float rollTime)
        {
            var faceToRight = faceDirable.isFaceToRight;
            //先后退
            RollForward(!faceToRight, rollTime / 2, null);
            boss.EnableRollDamager(true);
            go.DelayExecute(rollTime / 2, () =>
            {
                boss.EnableRollDamager(false);
                boss.EnableRollDamager(true);
                // Only the second half passes Complete, so move-back mode is cleared at the end of
                // the whole roll.
                RollForward(faceToRight, rollTime / 2, Complete);
            });

            //在往前走
        }
        /// <summary>
        /// For time 2: speed tweens from 0 to 30 over 0.8 seconds, stays there until 1.2 seconds,
        /// then tweens back to 0 over 0.8 seconds.
        /// </summary>
        private void RollForward(bool rollBack, float time, TweenCallback complete)
        {
            float rollStage0Time = time * 0.4f;
            float rollStage2Time = time * 0.2f;
            float rollStage3Time = time * 0.4f;
            isMoveBack = rollBack;
            pathHit.SetActive(false);
            go.DelayFixedFrameExecute(() =>
            {
                pathHit.SetActive(true);
            });
            // Resets the speed to 0 so each half starts its ramp from rest.
            rollSpeed = rollStage0;
            doTween = DOTween.To(
                () => rollSpeed,
                x => rollSpeed = x,
                rollStage1, rollStage0Time);
            go.DelayExecute(rollStage0Time + rollStage2Time, () =>
            {
                doTween = DOTween.To(
                () => rollSpeed,
                x => rollSpeed = x,
                rollStage0, rollStage3Time);
                doTween.onComplete = complete;
            });


        }
        private void Complete()
        {
            isMoveBack = false;
        }
    }
    public class BreadMove : BossMove
    {
        /// <summary>
        /// True from construction, so the bread only turns to face the target until something sets
        /// this false.
        /// </summary>
        public bool isBreadRoot;

        public BreadMove(MoveableParameter move, BaseEnemy go) : base(move, go)
        {
            isBreadRoot = true;
        }
        protected override void DoMove(Vector3 target)
        {
            faceDirable.FaceToTarget(target);
            if (isBreadRoot)
            {
                return;
            }
            // Moves the transform directly with Time.deltaTime, bypassing the Rigidbody2D that the
            // other enemy movers use.
            transform.position = Vector3.MoveTowards(transform.position, target, Speed * Time.deltaTime);
        }

    }
    #endregion
}
