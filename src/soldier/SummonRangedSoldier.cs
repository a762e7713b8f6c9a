/*
 * Ranged soldier that dies through ImiDie once data.DeadTime has passed after each OnPopObj.
 */
using game.manager;

namespace soldier
{
    public class SummonRangedSoldier : RangedSoldier
    {
        public override void OnPopObj()
        {
            base.OnPopObj();
            this.DelayExecute(data.DeadTime, () =>
              {
                  soldierDamageable.ImiDie();
              });
        }
    }
}
