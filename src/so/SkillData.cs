using data;
using other;
using UnityEngine;

namespace so
{
    /// <summary>
    /// One skill, loaded from SO/Skill and keyed by ScriptName, the name of the skill class that
    /// uses it (a skill finds its data by its own class name).
    /// </summary>
    public class SkillData : ScriptableObject
    {
        public string ScriptName;

        public SkillParameter SkillParameter;

        public Sprite icon;

        /// <summary>
        /// Auto skills take no key; SelectPos skills aim with the cursor before they are cast.
        /// </summary>
        public TriggerType triggerType;

        /// <summary>
        /// The damage of a damaging skill.
        /// </summary>
        public DamagerSkillParameter Damager;

        /// <summary>
        /// What a summon skill brings.
        /// </summary>
        public SummonSkill_Parameter Summon;
    }
}
