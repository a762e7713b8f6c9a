namespace data
{
    /// <summary>
    /// What a summon skill brings: the characters and their formation.
    /// </summary>
    [System.Serializable]
    public class SummonSkill_Parameter
    {
        public SummonData data;
    }
}
