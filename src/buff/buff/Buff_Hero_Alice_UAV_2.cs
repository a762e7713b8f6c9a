using other;
using plug;

namespace buff.buff
{
    /// <summary>
    /// The mark of Alice's red drones. Each red hit (NextState) adds a stack, shown as the pips of
    /// a Hero_Alice_Skill2_Trigger that follows the enemy and counts the time of the data from 0
    /// again; at five stacks the trigger bursts (skill 2 damage, with its level 3 and level 6
    /// bonuses) and the mark ends. A mark whose time runs out ends without bursting.
    /// </summary>
    public class Buff_Hero_Alice_UAV_2 : UnstackableBuff
    {
        /// <summary>
        /// The trigger shows five pips.
        /// </summary>
        private static readonly int maxState = 5;

        private int state;
        private Damageable damageable;
        private Hero_Alice_Skill2_Trigger trigger;

        protected override void BuffDataChange()
        {
            damageable = AGOwner.GetAbComponent<Damageable>();
        }

        /// <summary>
        /// One more stack: the first starts the mark, later ones start its time again.
        /// </summary>
        public void NextState()
        {
            StartBuff();
            state++;
            trigger.SetState(state);
            if (state >= maxState)
            {
                // The trigger plays its burst and returns itself to the pool.
                trigger.CauseDamage();
                trigger = null;
                DestroyBuff();
            }
        }

        protected override void OnStartBuff()
        {
            state = 0;
            trigger = Hero_Alice_Skill2_Trigger.Load();
            trigger.AddToEnemy(damageable);
            (AGOwner as game.BaseCharacter)?.StatusContainer.AddAbnormal(StateType.Hero_Alice_RedAttack);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as game.BaseCharacter)?.StatusContainer.RemoveAbnormal(StateType.Hero_Alice_RedAttack);
            // A mark that ends before its burst takes its trigger away (its pips are cleared as
            // it goes back to the pool).
            if (trigger != null)
            {
                trigger.ReleaseObj();
                trigger = null;
            }
        }
    }
}
