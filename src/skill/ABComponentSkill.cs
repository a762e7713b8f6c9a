/*
 * Gives a skill a typed component looked up on its owner at data init, and marks the skill NoData
 * when none is found.
 */
using plug;

namespace skill
{
    public abstract class ABComponentSkill<TComponent> : BaseSkill where TComponent : AbstractComponent
    {
        protected TComponent plug;

        protected override void DataInit()
        {
            this.plug = AGOwner.GetAbComponent<TComponent>();
            skillState = this.plug != null ? SkillState.Ready : SkillState.NoData;
        }
    }
}
