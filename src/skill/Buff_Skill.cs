/*
 * Abstract skill for buff effects; SetUp stores a BuffSkillParameter and returns the skill itself
 * so it can be chained after creation.
 */
using data;

namespace skill
{
    public abstract class Buff_Skill : ABComponentSkill<Skillable>
    {
        public BuffSkillParameter buffParameter;

        public virtual BaseSkill SetUp(BuffSkillParameter parameter)
        {
            buffParameter                = parameter;
            return this;
        }
    }
}
