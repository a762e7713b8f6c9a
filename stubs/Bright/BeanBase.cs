// Stand-in for Luban's runtime (Bright.Config): the base class of the generated config beans.
namespace Bright.Config
{
    public abstract class BeanBase
    {
        public abstract int GetTypeId();
    }
}
