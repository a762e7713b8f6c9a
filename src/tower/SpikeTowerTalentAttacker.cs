using data;
using plug;

namespace tower
{
    /// <summary>
    /// Raises the spike tower's spikes: every enemy in its range (MaxTargetNum at most) takes a
    /// hit. Form 1 hits harder and form 2 reaches farther (Spike_Tower); in form 3 the soldiers
    /// standing in its range (Buff_Spike_Tower_Soldier) attack Form_3_ExtraDamageRate harder.
    /// </summary>
    public class SpikeTowerTalentAttacker
    {
        /// <summary>
        /// Form 1: every hit deals this much more (0.2 is +20%).
        /// </summary>
        public const float Form_1_ExtraDamageRate = 0.2f;

        /// <summary>
        /// Form 2: added to the attack range.
        /// </summary>
        public const float Form_2_ExtraRange = 1f;

        /// <summary>
        /// Form 3: the attack rate soldiers in range gain (0.2 is +20%).
        /// </summary>
        public const float Form_3_ExtraDamageRate = 0.2f;

        public int form { get; }

        private readonly Spike_Tower tower;

        public SpikeTowerTalentAttacker(Spike_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
        }

        /// <summary>
        /// Called from the attack clip.
        /// </summary>
        public void Attack()
        {
            tower.damager.CauseDamage();
            tower.BulletPlayHitCd();
        }
    }
}
