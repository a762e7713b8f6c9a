namespace data
{
    /// <summary>
    /// Extra physical and magic defence while the buff lasts; negative values lower it.
    /// </summary>
    [System.Serializable]
    public class DefendBuffParameter : BaseBuff_Parameter
    {
        public int Extra_PDef;
        public int Extra_MDef;
    }
}
