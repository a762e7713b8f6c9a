/*
 * Runs a tower that only swaps in the MG animation controller and otherwise keeps BaseTower's
 * behaviour.
 */
using plug;

namespace tower
{
    public class Heat_Tower: BaseTower
    {
        protected override void TowerAnimInit()
        {
            animator = new MG_Tower_AnimController(this);
        }
    }
}
