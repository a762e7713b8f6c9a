/*
 * Buff run state, plus a parameterless callback and getter/setter delegates that are covariant and
 * contravariant in T.
 */
namespace buff
{
    // 状态
    public enum BuffState
    {
        Running,
        Stop,
    }

    public delegate void DefaultEvent();

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

}
