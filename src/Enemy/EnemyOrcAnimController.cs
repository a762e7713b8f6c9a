using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// The orc's animator: the enemy states and its battle-cry charge, Buff_Walk.
    /// </summary>
    public class EnemyOrcAnimController : EnemyAnimController
    {
        private static readonly int state_Buff_Walk = Animator.StringToHash("Buff_Walk");

        public EnemyOrcAnimController(BaseEnemy enemy) : base(enemy)
        {
        }

        protected override void ResetAnimDic()
        {
            base.ResetAnimDic();
            StateDic.Add((int)EnemyState.Buff_Walk, state_Buff_Walk);
        }
    }
}
