using other;

namespace plug
{
    /// <summary>
    /// The damager of a level item that strikes an area (the gozilla's blast, the electric
    /// bridge): the enemies in its check range, hit all at once by CauseDamage.
    /// </summary>
    public class Item_Gozilla_Damager : ColliderAttackEnemyDamager
    {
        public Item_Gozilla_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
        }
    }
}
