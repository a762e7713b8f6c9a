/*
 * Assets that can be placed on a grid: an abstract base with a name, prefab and shape, plus a
 * building variant created from the asset menu.
 */
using UnityEngine;

namespace GridSystem
{
    [CreateAssetMenu(fileName = "BuildingObjectSo", menuName = "Data/BuildingObjectSo", order = 10)]
    public class BuildingObjectSo : GridObjectSo
    {
        
    }

    public abstract class GridObjectSo : ScriptableObject
    {
        public string Name;
        public GameObject prefab;
        public data.Shape_Data shapeData;

        /// <summary>
        /// Footprint bounds, read straight from the shape data.
        /// </summary>
        public Vector2Int size
        {
            get => shapeData.size;
        }
    }
}
