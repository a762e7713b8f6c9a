using other;

namespace plug
{
    /// <summary>
    /// Alice's damager: the enemies in her check range, which her drones attack in the damager's
    /// order (up to five at once) and her drones' hits are dealt through.
    /// </summary>
    public class Hero_Alice_Damager : Hero_Damager
    {
        public Hero_Alice_Damager(IDamager damager, ASGo go) : base(damager, go)
        {
        }
    }
}
