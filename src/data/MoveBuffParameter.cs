namespace data
{
    /// <summary>
    /// Extra move speed while the buff lasts, as a rate; negative values slow down.
    /// </summary>
    [System.Serializable]
    public class MoveBuffParameter : BaseBuff_Parameter
    {
        public float Extra_Rate;
    }
}
