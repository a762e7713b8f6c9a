// Stand-in for the Input System package (com.unity.inputsystem, UnityEngine.InputSystem and
// UnityEngine.InputSystem.LowLevel): devices added by code (a virtual mouse) and a control's
// value set by code, which reaches the enabled actions as the start's commands do.
using System;
using System.Reflection;

namespace UnityEngine.InputSystem
{
    public static class InputSystem
    {
        public static TDevice AddDevice<TDevice>(string name = null) where TDevice : InputDevice
        {
            name ??= typeof(TDevice).Name;
            ConstructorInfo withName = typeof(TDevice).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(string) }, null);
            var device = withName != null
                ? (TDevice)withName.Invoke(new object[] { name })
                : (TDevice)Activator.CreateInstance(typeof(TDevice), true);
            InputDevices.all.Add(device);
            return device;
        }

        public static void RemoveDevice(InputDevice device)
        {
            InputDevices.all.Remove(device);
        }
    }
}

namespace UnityEngine.InputSystem.LowLevel
{
    public static class InputState
    {
        public static void Change<TValue>(InputControl<TValue> control, TValue value) where TValue : struct
        {
            if (Equals(control.m_Value, value)) return;
            control.m_Value = value;
            control.Changed();
        }
    }
}
