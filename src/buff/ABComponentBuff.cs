using plug;

namespace buff
{
    /// <summary>
    /// A buff that works on one component of its owner (plug). It is enabled only when the owner
    /// has that component.
    /// </summary>
    public abstract class ABComponentBuff<TComponent> : UnstackableBuff where TComponent : AbstractComponent
    {
        protected TComponent plug;

        protected override void PlugInit()
        {
            plug = AGOwner.GetAbComponent<TComponent>();
            CheckBuffEnable();
        }

        protected override void CheckBuffEnable()
        {
            buffEnable = plug != null;
        }
    }
}
