namespace plug
{
    /// <summary>
    /// The damage a buff deals on each of its ticks, through the damager of the buff's giver.
    /// </summary>
    public class BuffCauseDamager : CauseDamager
    {
        public BuffCauseDamager(DamagerParameter parameter) : base(parameter)
        {
        }
    }
}
