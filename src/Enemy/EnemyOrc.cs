using other;

namespace Enemy
{
    /// <summary>
    /// An orc (race Orc, which the time machine turns into a baby orc). Spurred by an orc
    /// captain's battle cry (BattleCryRun) it walks in its own charge, Buff_Walk, where other
    /// enemies only play their walk faster; otherwise it fights and walks as any foot enemy.
    /// </summary>
    public class EnemyOrc : InfantryEnemy, EnemyRace
    {
        public EnemyRaceType EnemyRaceType => EnemyRaceType.Orc;

        protected override void SetAnimator()
        {
            animator = new EnemyOrcAnimController(this);
        }

        /// <summary>
        /// Free to walk on its path, it takes the charge while the battle cry lasts; blocked or
        /// held, it does as BaseEnemy does.
        /// </summary>
        protected override void CheckEnemyState()
        {
            if (!enemyDamageable.isBlocking && wayPoints.Count > 0 && !enemyMoveable.LockMove)
            {
                bool isBattleCry = StatusContainer.HadState(StateType.BattleCryRun);
                enemyState = isBattleCry ? EnemyState.Buff_Walk : EnemyState.Walk;
                return;
            }
            base.CheckEnemyState();
        }
    }
}
