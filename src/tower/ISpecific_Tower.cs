/*
 * A specific tower's form and next data; NextIsMax is false when there is no next tower data.
 */
using so;

namespace tower
{
    public interface ISpecific_Tower:ITower
    {
        public int form { get; }
        public Specific_TowerData Next_TowerData { get;}
        public bool NextIsMax =>Next_TowerData!=null&& Next_TowerData.Parameter.isMax;
    }
}
