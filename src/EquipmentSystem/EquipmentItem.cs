/*
 * A clickable equipment object that holds its equipment asset; clicking it hands itself to the
 * package panel singleton so a placement preview can start.
 */
using GridSystem;
using UnityEngine;
using item;
using ui;
using game.Detail;
using UnityEngine.EventSystems;

namespace EquipmentSystem
{
    public class EquipmentItem : ClickableItem
    {
        [SerializeField] private EquipmentSo equipmentSo;

        public EquipmentSo EquipmentSo => equipmentSo;

        protected override void OnCursorClick()
        {
            SingletonPanel<Package_Panel>.Instance.UpdatePreviewObject(this);
        }
    }
}
