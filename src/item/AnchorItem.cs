/*
 * Grid-anchored scene item with a size in cells, giving its top-left and bottom-center points
 * relative to its centered position. A subclass stores and restores that position under a
 * serialized key.
 */
using data;
using UnityEngine;

namespace item
{
    public class AnchorItem:MonoBehaviour,IAnchorItem
    {
        [SerializeField] private Vector2Int Size=new Vector2Int(3,3);
        public Vector2Int ItemSize => Size;

        /// <summary>
        /// Half the size is subtracted in x and added in y. For example, a 3x3 item at (10, 5)
        /// gives LeftUp (8.5, 6.5).
        /// </summary>
        public Vector3 LeftUp => transform.position +
                                 new Vector3(-(ItemSize.x / 2f), +(ItemSize.y / 2f), 0);

        public Vector3 BottomCenter => transform.position +
                                       new Vector3(-(0), -(ItemSize.y / 2f), 0);

        public void UpdateAnchorPosition()
        {
            transform.position = VectorThing.PointPos(transform.position);
        }
    }

    public class SaveLoad_AnchorItem : AnchorItem
    {
        [SerializeField] private string _saveKey;
        private AnchorItemSaveData itemData;
        public string SaveKey => _saveKey;

        public AnchorItemSaveData SaveData()
        {
            itemData.typeName = _saveKey;
            itemData.position = transform.position;
            return itemData;
        }

        public void LoadData(AnchorItemSaveData data)
        {
            // The loaded data is kept so later SaveData calls start from it. The object is renamed
            // to the key plus its sibling index, for example key_2.
            itemData = data;
            gameObject.name = $"{_saveKey}_{transform.GetSiblingIndex()}";
            transform.position = data.position;
        }
    }
}
