/*
 * BaseSoldier subtype that adds no members of its own.
 */
namespace soldier
{
    public class StFlagSoldier : BaseSoldier
    {
    }
}
