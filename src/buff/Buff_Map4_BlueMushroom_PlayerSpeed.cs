namespace buff
{
    /// <summary>
    /// The blue mushroom potion (Map4Thing): the player runs faster for a while. No overrides; the
    /// speed (move group) and the time come from its data.
    /// </summary>
    public class Buff_Map4_BlueMushroom_PlayerSpeed : UnstackableBuff
    {
    }
}
