namespace data
{
    /// <summary>
    /// The damage a damaging skill deals.
    /// </summary>
    [System.Serializable]
    public class DamagerSkillParameter
    {
        public plug.DamagerParameter damagerParameter;
    }
}
