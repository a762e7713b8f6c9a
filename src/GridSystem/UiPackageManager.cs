/*
 * Component with inspector references to the package grid system and preview object, plus a build
 * flag and a cached mouse position.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using EquipmentSystem;

namespace GridSystem
{
    public class UiPackageManager : MonoBehaviour
    {
        [SerializeField] private PackageUiGridSystem packageUiGridSystem;
        [SerializeField] private PackageGridPreviewObject previewObject;
        private bool canBuild;

        Vector3 mousePos = Vector3.zero;

        

    }
}
