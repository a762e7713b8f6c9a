/*
 * A summoned magic slime that, unlike its parent, applies no buff on explosion hits. Its form is
 * fixed at 0, DeadTime is read before base setup, and its death is scheduled DeadTime after each
 * OnPopObj.
 */
using plug;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_SlimeSkull_Summon_Magic : Soldier_SlimeSkull_Level3_Magic
    {
        protected float DeadTime;

        protected override void CheckTowerForm()
        {
            form = 0;
        }
        protected override void ComponentInit()
        {
            DeadTime = data.DeadTime;
            base.ComponentInit();
        }
        public override void OnPopObj()
        {
            base.OnPopObj();
            this.DelayExecute(DeadTime, () =>
            {
                soldierDamageable.ImiDie();
            });
        }

        protected override void OnDeadExpTakeDamage(Damageable damageable)
        {

         
        }

    }
}
