namespace data
{
    /// <summary>
    /// A damage-over-time buff: each tick (every Frequency seconds over Duration) deals between
    /// MinAtk and MaxAtk, magic damage when isMagic.
    /// </summary>
    [System.Serializable]
    public class DamagerBuffParameter : BaseBuff_Parameter
    {
        public int MinAtk;
        public int MaxAtk;
        public bool isMagic;
    }
}
