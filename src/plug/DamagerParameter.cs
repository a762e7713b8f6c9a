using System;

namespace plug
{
    /// <summary>
    /// The attack numbers of one damager, built from a cfg row or set in the inspector. It is a
    /// class, so every holder of the same reference (a tower's parameter set and the damagers made
    /// from it) sees a change to it.
    /// </summary>
    [Serializable]
    public class DamagerParameter
    {
        /// <summary>
        /// A hit deals a whole number from MinAtk to MaxAtk, both included, before the cause's
        /// extra value and rate.
        /// </summary>
        public int MinAtk;

        public int MaxAtk;

        /// <summary>
        /// How many targets one attack may hit; 0 or less leaves it open.
        /// </summary>
        public int MaxTargetNum;

        public float AtkSpeed;

        /// <summary>
        /// Seconds of cooldown after an attack animation starts.
        /// </summary>
        public float AtkInterval;

        /// <summary>
        /// Radius in world units of the attack search and of the check range collider.
        /// </summary>
        public float AtkRange;

        /// <summary>
        /// Magic attacks are cut by magic defence, the others by physical defence.
        /// </summary>
        public bool IsMagic;

        /// <summary>
        /// Only a damager with this set can find and hit floating (flying) damageables.
        /// </summary>
        public bool IsAtkFloat;

        public bool IsAoe;

        public float hitRange;

        /// <summary>
        /// Chance of a critical hit in percent, 0 to 100.
        /// </summary>
        public float criticalRate;

        /// <summary>
        /// Damage of a critical hit in percent of the normal damage: 300 deals three times as much.
        /// </summary>
        public int criticalDamage;

        /// <summary>
        /// Which side the damager attacks; the tag its targets' colliders carry ("Enemy",
        /// "Soldier" ...), All for any.
        /// </summary>
        public TagType TagType;

        public DamagerParameter()
        {
        }

        /// <summary>
        /// Copies a cfg row; MaxTarget becomes MaxTargetNum and Tag the TagType of the same name.
        /// </summary>
        public DamagerParameter(cfg.parameter.DamagerParameter parameter)
        {
            MinAtk = parameter.MinAtk;
            MaxAtk = parameter.MaxAtk;
            MaxTargetNum = parameter.MaxTarget;
            AtkSpeed = parameter.AtkSpeed;
            AtkInterval = parameter.AtkInterval;
            AtkRange = parameter.AtkRange;
            IsMagic = parameter.IsMagic;
            IsAtkFloat = parameter.IsAtkFloat;
            IsAoe = parameter.IsAoe;
            hitRange = parameter.HitRange;
            criticalRate = parameter.CriticalRate;
            criticalDamage = parameter.CriticalDamage;
            TagType = (TagType)(int)parameter.Tag;
        }
    }
}
