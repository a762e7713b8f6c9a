using data;

namespace so
{
    /// <summary>
    /// A bullet's numbers; Name is the key bullets are looked up by.
    /// </summary>
    [System.Serializable]
    public class BulletParameter : BaseParameter
    {
        /// <summary>
        /// Turn rate of homing bullets at the start of a shot.
        /// </summary>
        public float rotaSpeed;
    }
}
