namespace buff
{
    /// <summary>
    /// The hammer's passive (second skill) on his soldier, added and started on every pop of the
    /// soldier. No overrides; whatever it gives comes from its data.
    /// </summary>
    public class Buff_Hero_Hammer_2 : UnstackableBuff
    {
    }
}
