/*
 * A Soldier_SlimeSkull_Master variant that adds nothing, so its explosion hits apply no buff.
 */
namespace soldier
{
    public class Soldier_SlimeSkull_Level3_Bomb : Soldier_SlimeSkull_Master
    {
    }
}
