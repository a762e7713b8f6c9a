using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// The animator of a bone enemy. While its bone stands, Idle, Walk and Melee_Atk play their
    /// bone clips and read as Bone_Idle, Bone_Walk and Bone_Melee_Atk; Bone_Break, which cuts into
    /// any state but Dead and plays to its end, breaks the bone, and from then on the plain clips
    /// play. Asking for the state already playing (Walk while Bone_Walk plays) changes nothing.
    /// An enemy starts each life with the bone it was made with.
    /// </summary>
    public class BoneEnemyAnimController : EnemyAnimController
    {
        private static readonly int state_Bone_Idle = Animator.StringToHash("Bone_Idle");
        private static readonly int state_Bone_Walk = Animator.StringToHash("Bone_Walk");
        private static readonly int state_Bone_Melee_Atk = Animator.StringToHash("Bone_Melee_Atk");
        private static readonly int state_Bone_Break = Animator.StringToHash("Bone_Break");

        /// <summary>
        /// Whether the bone stands now.
        /// </summary>
        public bool hadBone { get; private set; }

        private bool startWithBone;

        /// <summary>
        /// The plain state of the state playing, the one the lock and wait compare with.
        /// </summary>
        protected override int curState => (int)ToPlainState(CurState);

        public BoneEnemyAnimController(BaseEnemy enemy) : base(enemy)
        {
        }

        public void BoneInit(bool hadBone)
        {
            startWithBone = hadBone;
            this.hadBone = hadBone;
        }

        public override void OnPopGo()
        {
            hadBone = startWithBone;
        }

        protected override void ResetAnimDic()
        {
            base.ResetAnimDic();
            StateDic.Add((int)EnemyState.Bone_Idle, state_Bone_Idle);
            StateDic.Add((int)EnemyState.Bone_Walk, state_Bone_Walk);
            StateDic.Add((int)EnemyState.Bone_Melee_Atk, state_Bone_Melee_Atk);
            StateDic.Add((int)EnemyState.Bone_Break, state_Bone_Break);
        }

        protected override void LockStateInit()
        {
            base.LockStateInit();
            AddLockState((int)EnemyState.Bone_Break);
        }

        protected override bool ForceChangeState(int newState)
        {
            if (base.ForceChangeState(newState))
            {
                return true;
            }
            return CurState != EnemyState.Dead && newState == (int)EnemyState.Bone_Break;
        }

        protected override void ChangeAnimState(int state)
        {
            if (state == (int)EnemyState.Bone_Break)
            {
                hadBone = false;
            }
            base.ChangeAnimState(hadBone ? (int)ToBoneState((EnemyState)state) : state);
        }

        private static EnemyState ToBoneState(EnemyState state)
        {
            switch (state)
            {
                case EnemyState.Idle:
                    return EnemyState.Bone_Idle;
                case EnemyState.Walk:
                    return EnemyState.Bone_Walk;
                case EnemyState.Melee_Atk:
                    return EnemyState.Bone_Melee_Atk;
                default:
                    return state;
            }
        }

        private static EnemyState ToPlainState(EnemyState state)
        {
            switch (state)
            {
                case EnemyState.Bone_Idle:
                    return EnemyState.Idle;
                case EnemyState.Bone_Walk:
                    return EnemyState.Walk;
                case EnemyState.Bone_Melee_Atk:
                    return EnemyState.Melee_Atk;
                default:
                    return state;
            }
        }
    }
}
