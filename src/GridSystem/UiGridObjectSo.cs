/*
 * Asset-menu grid object for items in the UI package, with no fields beyond the base.
 */
using UnityEngine;

namespace GridSystem
{
    [CreateAssetMenuAttribute(fileName = "UiGridObjectSo", menuName = "Data/UiGridObjectSo", order = 10)]
    public class UiGridObjectSo : GridObjectSo
    {
    }
}
