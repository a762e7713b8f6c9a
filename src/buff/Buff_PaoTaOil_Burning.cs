/*
 * Declares an unstackable buff type with no overrides or members of its own.
 */
using plug;

namespace buff
{
    public class Buff_PaoTaOil_Burning : UnstackableBuff
    {
    }
}
