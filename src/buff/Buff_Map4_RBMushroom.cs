namespace buff
{
    /// <summary>
    /// The poison of the red-blue mushroom (Map4_RBMushroom) on the characters in its reach. No
    /// overrides; the damage group (dealt through the mushroom's damager) and the time come from
    /// its data.
    /// </summary>
    public class Buff_Map4_RBMushroom : UnstackableBuff
    {
    }
}
