namespace data
{
    /// <summary>
    /// Extra attack while the buff lasts, as a rate.
    /// </summary>
    [System.Serializable]
    public class AtkBuffParameter : BaseBuff_Parameter
    {
        public float Extra_AtkRate;
    }
}
