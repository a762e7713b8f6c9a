// Stand-in for the Input System package (com.unity.inputsystem, UnityEngine.InputSystem.UI):
// VirtualMouseInput adds a software mouse device while it is enabled (its cursor is not moved here).

namespace UnityEngine.InputSystem.UI
{
    public class VirtualMouseInput : MonoBehaviour
    {
        [System.NonSerialized] Mouse m_VirtualMouse;

        /// <summary>The added mouse device; null while the component is disabled.</summary>
        public Mouse virtualMouse => m_VirtualMouse;

        void OnEnable()
        {
            InputFrame.EnsureHooked();
            if (m_VirtualMouse != null) return;
            m_VirtualMouse = new Mouse("VirtualMouse");
            InputDevices.all.Add(m_VirtualMouse);
        }

        void OnDisable()
        {
            if (m_VirtualMouse == null) return;
            InputDevices.all.Remove(m_VirtualMouse);
            m_VirtualMouse = null;
        }
    }
}
