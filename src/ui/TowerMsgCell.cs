/*
 * Unity component that holds one TowerData for this cell.
 */
using so;
using UnityEngine;

namespace ui
{
    public class TowerMsgCell : MonoBehaviour
    {
        public TowerData Data;
    }
}
