using buff;
using other;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// The moving part of a scene object: its speed (the parameter's Speed with the extra value
    /// and rate that buffs and skills add), whether it may move, and which way it faces. Move walks
    /// it toward a point when it may; statuses that hold it (stun, root, freeze ...) lock it.
    /// </summary>
    public class Moveable : AbstractComponent
    {
        /// <summary>
        /// Units per second: (Speed + ExtraValue) * (1 + ExtraRate).
        /// </summary>
        public EventExtraFloat moveSpeed { get; }

        public FaceDirable faceDirable { get; }

        private bool moveEnable = true;

        private bool isSpeedZero;

        /// <summary>
        /// Held where it is by a status or a script.
        /// </summary>
        public bool LockMove => !moveEnable;

        public virtual bool CanMove => !LockMove;

        /// <summary>
        /// The slowest a slowed unit may walk while it is not held; 0 lets slows stop it.
        /// </summary>
        public float minSpeed = 0.1f;

        public virtual float Speed => isSpeedZero ? 0 : Mathf.Max(minSpeed, moveSpeed.FinalValue);

        public Moveable(MoveableParameter move, ASGo go) : base(go)
        {
            moveSpeed = new EventExtraFloat(move.Speed);
            moveSpeed.valueChange.AddListener(SpeedChange);
            faceDirable = go.GetAbComponent<FaceDirable>();
            if (faceDirable == null)
            {
                faceDirable = new FaceDirable(go);
            }
        }

        /// <summary>
        /// Goes toward target when it may move.
        /// </summary>
        public void Move(Vector3 target)
        {
            if (!CanMove)
            {
                return;
            }
            DoMove(target);
        }

        /// <summary>
        /// Faces target and steps toward it at Speed, never past it.
        /// </summary>
        protected virtual void DoMove(Vector3 target)
        {
            faceDirable.FaceToTarget(target);
            transform.position = Vector3.MoveTowards(transform.position, target, Speed * Time.deltaTime);
        }

        public void FaceToTarget(Vector3 target)
        {
            faceDirable.FaceToTarget(target);
        }

        protected void MoveEnable(bool enable)
        {
            moveEnable = enable;
        }

        /// <summary>
        /// With true the speed reads 0 until it is set back.
        /// </summary>
        public void SetMoveSpeedZero(bool isZero)
        {
            isSpeedZero = isZero;
            SpeedChange();
        }

        /// <summary>
        /// Called on every change of moveSpeed.
        /// </summary>
        protected virtual void SpeedChange()
        {
        }

        /// <summary>
        /// A status that holds it locks it; the lock goes with the status.
        /// </summary>
        protected override void AbnormalChange(StatusContainer statusContainer)
        {
            MoveEnable(!statusContainer.CantMove);
        }

        public override void OnPopGo()
        {
            moveEnable = true;
            isSpeedZero = false;
        }
    }
}
