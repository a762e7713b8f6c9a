/*
 * Declares a serializable unstackable buff type with no members of its own.
 */
using game;

namespace buff
{
    [System.Serializable]
    public class Buff_PlayerPick : UnstackableBuff
    {
       
    }
}
