using other;

namespace plug
{
    /// <summary>
    /// The snake assassin's damager: it finds, holds and hits enemies as every soldier's damager
    /// does; the assassin's critical hits come from its parameter (the soldier tower talent sets
    /// its critical damage).
    /// </summary>
    public class Soldier_SnakeAssassin_Damager : Soldier_Damager
    {
        public Soldier_SnakeAssassin_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
        }
    }
}
