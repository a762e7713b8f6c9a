namespace buff
{
    /// <summary>
    /// Alice's second stance (skill 2, the Guard form; the form change itself is the skill's
    /// animation). It lasts until skill 1 or skill 3 takes it off; the two stance buffs never run
    /// together. No overrides; whatever else it gives comes from its data.
    /// </summary>
    public class Buff_Hero_Alice_2 : UnstackableBuff
    {
    }
}
