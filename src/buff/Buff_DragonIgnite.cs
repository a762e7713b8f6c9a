using game;
using hero;
using plug;
using so;
using UnityEngine;

namespace buff
{
    /// <summary>
    /// The fire dragon's ignite. It has a level: every AddBuffLevel starts the buff (or starts its
    /// time again) and raises the level, up to the MaxIgniteLevel of skill 1's level 6 data. Each
    /// tick of its data (damage group) the dragon burns the owner for the rolled damage times the
    /// level; its other groups (the slow) come from its data too. The status shows how far it
    /// has grown: DragonFireMin below half the top level, DragonFireMid from half, DragonFireMax
    /// at the top. Reaching the top hands the owner to the dragon's Skill_1_ExpOnMax (the level 6
    /// burst, which takes the ignite off).
    /// </summary>
    public class Buff_DragonIgnite : UnstackableBuff
    {
        public int buffLevel { get; private set; }

        private int maxLevel;
        private Damageable damageable;
        private BuffCauseDamager igniteCauseDamager;
        private other.StateType curState;
        private bool hadState;

        protected override void BuffDataChange()
        {
            damageable = AGOwner.GetAbComponent<Damageable>();
            var skillData = other.Class_Singleton<ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_FireDragon_1") as Skill_Hero_FireDragon_1_Data;
            maxLevel = skillData.Level_6.MaxIgniteLevel;
            var damage = buffData.DamagerBuffParameter;
            igniteCauseDamager = new BuffCauseDamager(new DamagerParameter
            {
                MinAtk = damage.MinAtk,
                MaxAtk = damage.MaxAtk,
                IsMagic = damage.isMagic,
                IsAtkFloat = true,
                TagType = TagType.All
            });
        }

        /// <summary>
        /// Adds level to the ignite, e.g. 8 plus 3 with a top of 10 gives 10. Only the add that
        /// reaches the top bursts; adds on a full ignite only start its time again, so bursts that
        /// ignite each other cannot go round for ever.
        /// </summary>
        public void AddBuffLevel(int level)
        {
            StartBuff();
            int beforeLevel = buffLevel;
            buffLevel = Mathf.Min(buffLevel + level, maxLevel);
            SetState();
            if (beforeLevel < maxLevel && buffLevel >= maxLevel)
            {
                (buffGiver as Soldier_FireDragon)?.Skill_1_ExpOnMax(damageable);
            }
        }

        /// <summary>
        /// The burn replaces the data's plain damage tick: one hit of the rolled damage times the
        /// level, through the dragon's damager.
        /// </summary>
        protected override void EachTimsTakeEffect()
        {
            var giverDamager = buffGiver != null ? buffGiver.GetAbComponent<Damager>() : null;
            if (giverDamager != null)
            {
                giverDamager.CauseDamage(igniteCauseDamager, damageable, igniteCauseDamager.GetDamage * buffLevel);
            }
        }

        protected override void OnStopBuff()
        {
            RemoveState();
        }

        private void SetState()
        {
            var state = buffLevel >= maxLevel ? other.StateType.DragonFireMax :
                buffLevel * 2 >= maxLevel ? other.StateType.DragonFireMid : other.StateType.DragonFireMin;
            if (hadState && state == curState)
            {
                return;
            }

            RemoveState();
            curState = state;
            hadState = true;
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(curState);
        }

        private void RemoveState()
        {
            if (!hadState)
            {
                return;
            }

            hadState = false;
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(curState);
        }
    }
}
