namespace Enemy
{
    /// <summary>
    /// The animator of the map 5 enemies. An enemy that carries a shadow (IShadowEnemy) has its
    /// shadow follow each state it plays: the shadow strikes with the enemy's attacks and skill
    /// and stays idle otherwise.
    /// </summary>
    public class Map_5_Enemy_AnimController : EnemyAnimController
    {
        public Map_5_Enemy_AnimController(BaseEnemy enemy) : base(enemy)
        {
        }

        protected override void ChangeAnimState(int state)
        {
            base.ChangeAnimState(state);
            if (go is IShadowEnemy shadowEnemy)
            {
                shadowEnemy.EnemyShadow.EnemyStateChange(CurState);
            }
        }
    }
}
