namespace buff
{
    /// <summary>
    /// Alice's first stance (skill 1, the Alert form; the form change itself is the skill's
    /// animation). It lasts until skill 2 or skill 3 takes it off; the two stance buffs never run
    /// together. No overrides; whatever else it gives comes from its data.
    /// </summary>
    public class Buff_Hero_Alice_1 : UnstackableBuff
    {
    }
}
