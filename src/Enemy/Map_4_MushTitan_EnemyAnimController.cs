using game;

namespace Enemy
{
    /// <summary>
    /// The enemy titan's animator: the enemy states, and Trigger, the stagger it plays when the
    /// titan soldier's blow lands; Trigger is locked, so the stagger plays to its end.
    /// </summary>
    public class Map_4_MushTitan_EnemyAnimController : EnemyAnimController
    {
        public Map_4_MushTitan_EnemyAnimController(BaseEnemy enemy) : base(enemy)
        {
        }

        protected override void ResetAnimDic()
        {
            base.ResetAnimDic();
            StateDic.Add((int)EnemyState.Trigger, AnimaHash.state_Trigger);
        }

        protected override void LockStateInit()
        {
            base.LockStateInit();
            AddLockState((int)EnemyState.Trigger);
        }
    }
}
