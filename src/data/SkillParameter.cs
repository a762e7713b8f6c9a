namespace data
{
    /// <summary>
    /// The numbers every skill has: its name (a hero skill's name ends in its slot, 1 to 3) and
    /// its cooldown in seconds.
    /// </summary>
    [System.Serializable]
    public class SkillParameter : BaseParameter
    {
        public float Cd;
    }
}
