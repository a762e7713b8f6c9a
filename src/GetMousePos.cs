using game;
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// The pointer in world space: under the main camera, which shows the map, and under the UI
/// camera (CameraManager's UiCamera), which shows the cursor and the screen effects.
/// </summary>
public static class GetMousePos
{
    /// <summary>
    /// The world point under the pointer as the main camera sees it, with z 0.
    /// </summary>
    public static Vector3 GetMousePosition()
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Mouse.current.position.ReadValue());
        pos.z = 0;
        return pos;
    }

    /// <summary>
    /// The world point under the pointer as the UI camera sees it, with z 0.
    /// </summary>
    public static Vector3 GetUiMousePosition()
    {
        Vector3 pos = GetUiMousePositionWithZ();
        pos.z = 0;
        return pos;
    }

    /// <summary>
    /// The world point under the pointer as the UI camera sees it, keeping the z that the camera
    /// gives (its own z for the screen point).
    /// </summary>
    public static Vector3 GetUiMousePositionWithZ()
    {
        return CameraManager.Instance.uiCamera.ScreenToWorldPoint(Mouse.current.position.ReadValue());
    }

    /// <summary>
    /// The point that the UI camera shows at the screen spot where the main camera shows pos, so
    /// an object under the UI camera lines up with pos on the screen.
    /// </summary>
    public static Vector3 CameraWorldPosChange(Vector3 pos)
    {
        CameraManager cameraManager = CameraManager.Instance;
        return cameraManager.uiCamera.ScreenToWorldPoint(cameraManager.mainCamera.WorldToScreenPoint(pos));
    }
}
