/*
 * Abstract healing skill that keeps the HealSkillParameter passed to SetUp and returns itself for
 * chaining; unlike the buff variant, this SetUp is not virtual.
 */
using data;

using plug;

namespace skill
{
    public abstract class Heal_Skill : ABComponentSkill<Damageable>
    {
        public HealSkillParameter healParameter;
        public BaseSkill SetUp(HealSkillParameter parameter)
        {
            healParameter                = parameter;
            return this;
        }
    }
}
