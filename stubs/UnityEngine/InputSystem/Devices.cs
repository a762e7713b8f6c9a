// Stand-in for the Input System package (com.unity.inputsystem, UnityEngine.InputSystem): the
// mouse, keyboard and gamepad devices and their controls, driven by the start's commands
// (HostInput). The gamepad counts as connected from the first command that names it.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public class InputDevice : InputControl
    {
        readonly string m_Layout;
        readonly List<InputControl> m_Controls = new List<InputControl>();
        readonly Dictionary<string, InputControl> m_ByPath = new Dictionary<string, InputControl>(StringComparer.OrdinalIgnoreCase);

        internal InputDevice(string layout, string name) : base(name)
        {
            m_Layout = layout;
            m_Device = this;
        }

        /// <summary>The layout name used in binding paths: "Mouse", "Keyboard", "Gamepad".</summary>
        internal string layout => m_Layout;

        internal IReadOnlyList<InputControl> controls => m_Controls;

        public override object ReadValueAsObject() => null;

        internal override bool actuated => false;

        internal T Add<T>(T control, params string[] aliases) where T : InputControl
        {
            control.m_Device = this;
            if (control.m_Parent == null) control.m_Parent = this;
            m_Controls.Add(control);
            m_ByPath[control.localPath] = control;
            foreach (string alias in aliases) m_ByPath[alias] = control;
            if (control is DpadControl dpad)
            {
                Add(dpad.up);
                Add(dpad.down);
                Add(dpad.left);
                Add(dpad.right);
            }
            return control;
        }

        /// <summary>The control at a path inside this device ("space", "leftButton", "dpad/up"), or null.</summary>
        internal InputControl FindControl(string localPath)
        {
            return m_ByPath.TryGetValue(localPath.Trim('/'), out InputControl c) ? c : null;
        }

        /// <summary>Whether this device answers to a layout named in a binding path ("&lt;Pointer&gt;" is any mouse).</summary>
        internal virtual bool IsLayout(string name) => string.Equals(name, m_Layout, StringComparison.OrdinalIgnoreCase);

        internal virtual void ControlChanged(InputControl control)
        {
        }

        internal void ClearState()
        {
            foreach (InputControl c in m_Controls)
            {
                if (c is ButtonControl b) b.ClearState();
                else if (c is InputControl<Vector2> v) v.m_Value = Vector2.zero;
            }
        }
    }

    public class Pointer : InputDevice
    {
        internal Pointer(string layout, string name) : base(layout, name)
        {
            position = Add(new Vector2Control("position"));
        }

        public Vector2Control position { get; }

        internal override bool IsLayout(string name) => base.IsLayout(name) || string.Equals(name, "Pointer", StringComparison.OrdinalIgnoreCase);
    }

    public class Mouse : Pointer
    {
        internal Mouse(string name) : base("Mouse", name)
        {
            leftButton = Add(new ButtonControl("leftButton"), "press");
            rightButton = Add(new ButtonControl("rightButton"));
            middleButton = Add(new ButtonControl("middleButton"));
        }

        /// <summary>
        /// Never null in this stub, since the first read adds a mouse; Unity gives null when no
        /// mouse device is present.
        /// </summary>
        public static Mouse current => InputDevices.mouse;

        public ButtonControl leftButton { get; }
        public ButtonControl rightButton { get; }
        public ButtonControl middleButton { get; }
    }

    public class Keyboard : InputDevice
    {
        readonly Dictionary<Key, KeyControl> m_Keys = new Dictionary<Key, KeyControl>();

        internal Keyboard() : base("Keyboard", "Keyboard")
        {
            anyKey = Add(new ButtonControl("anyKey"));
            foreach (Key key in Enum.GetValues(typeof(Key)))
            {
                if (key == Key.None || m_Keys.ContainsKey(key)) continue;
                m_Keys[key] = Add(new KeyControl(ControlName(key), key));
            }
        }

        public KeyControl this[Key key] => m_Keys.TryGetValue(key, out KeyControl c) ? c : throw new ArgumentOutOfRangeException(nameof(key));

        public ButtonControl anyKey { get; }

        /// <summary>A key's control name: "space", "leftShift", "a", "1", "numpad1", "f1".</summary>
        static string ControlName(Key key)
        {
            string n = key.ToString();
            if (n.StartsWith("Digit")) return n.Substring(5);
            return char.ToLowerInvariant(n[0]) + n.Substring(1);
        }

        internal override void ControlChanged(InputControl control)
        {
            if (!(control is KeyControl)) return;
            bool any = false;
            foreach (KeyControl k in m_Keys.Values) any |= k.isPressed;
            anyKey.SetPressed(any);
        }
    }

    public class Gamepad : InputDevice
    {
        internal Gamepad() : base("Gamepad", "Gamepad")
        {
            buttonSouth = Add(new ButtonControl("buttonSouth"), "a", "cross");
            buttonEast = Add(new ButtonControl("buttonEast"), "b", "circle");
            buttonWest = Add(new ButtonControl("buttonWest"), "x", "square");
            buttonNorth = Add(new ButtonControl("buttonNorth"), "y", "triangle");
            leftShoulder = Add(new ButtonControl("leftShoulder"));
            rightShoulder = Add(new ButtonControl("rightShoulder"));
            leftTrigger = Add(new ButtonControl("leftTrigger"));
            rightTrigger = Add(new ButtonControl("rightTrigger"));
            startButton = Add(new ButtonControl("start"), "startButton");
            selectButton = Add(new ButtonControl("select"), "selectButton");
            leftStickButton = Add(new ButtonControl("leftStickPress"), "leftStickButton");
            rightStickButton = Add(new ButtonControl("rightStickPress"), "rightStickButton");
            leftStick = Add(new Vector2Control("leftStick"));
            rightStick = Add(new Vector2Control("rightStick"));
            dpad = Add(new DpadControl("dpad"));
        }

        /// <summary>Null until a command has used the gamepad (no gamepad is plugged in before).</summary>
        public static Gamepad current => InputDevices.gamepad;

        public ButtonControl buttonSouth { get; }
        public ButtonControl buttonEast { get; }
        public ButtonControl buttonWest { get; }
        public ButtonControl buttonNorth { get; }
        public ButtonControl leftShoulder { get; }
        public ButtonControl rightShoulder { get; }
        public ButtonControl leftTrigger { get; }
        public ButtonControl rightTrigger { get; }
        public ButtonControl startButton { get; }
        public ButtonControl selectButton { get; }
        public ButtonControl leftStickButton { get; }
        public ButtonControl rightStickButton { get; }
        public Vector2Control leftStick { get; }
        public Vector2Control rightStick { get; }
        public DpadControl dpad { get; }
    }

    /// <summary>The devices there are: one mouse and one keyboard, the gamepad once used, and virtual mice.</summary>
    internal static class InputDevices
    {
        internal static readonly List<InputDevice> all = new List<InputDevice>();
        static Mouse s_Mouse;
        static Keyboard s_Keyboard;
        static Gamepad s_Gamepad;

        static InputDevices()
        {
            InputFrame.Cleared += Clear;
        }

        internal static Mouse mouse
        {
            get
            {
                if (s_Mouse == null) all.Add(s_Mouse = new Mouse("Mouse"));
                return s_Mouse;
            }
        }

        internal static Keyboard keyboard
        {
            get
            {
                if (s_Keyboard == null) all.Add(s_Keyboard = new Keyboard());
                return s_Keyboard;
            }
        }

        internal static Gamepad gamepad => s_Gamepad;

        internal static Gamepad ConnectGamepad()
        {
            if (s_Gamepad == null) all.Add(s_Gamepad = new Gamepad());
            return s_Gamepad;
        }

        /// <summary>The device a binding-path layout names, connecting the gamepad when asked for it.</summary>
        internal static InputDevice ForLayout(string layout)
        {
            InputFrame.EnsureHooked();
            switch (layout.ToLowerInvariant())
            {
                case "mouse":
                case "pointer":
                    return mouse;
                case "keyboard":
                    return keyboard;
                case "gamepad":
                    return ConnectGamepad();
            }
            return null;
        }

        /// <summary>Splits "&lt;Keyboard&gt;/space" into its layout and control path; false for any other form.</summary>
        internal static bool SplitPath(string path, out string layout, out string control)
        {
            layout = control = null;
            if (string.IsNullOrEmpty(path)) return false;
            path = path.Trim();
            if (path.StartsWith("<"))
            {
                int close = path.IndexOf('>');
                if (close < 0) return false;
                layout = path.Substring(1, close - 1);
                control = path.Substring(close + 1).Trim('/');
                return control.Length > 0;
            }
            if (path.StartsWith("*/"))
            {
                layout = "*";
                control = path.Substring(2);
                return control.Length > 0;
            }
            return false;
        }

        /// <summary>Whether a binding path names this control.</summary>
        internal static bool Matches(string bindingPath, InputControl control)
        {
            if (control?.device == null || !SplitPath(bindingPath, out string layout, out string local)) return false;
            if (layout != "*" && !control.device.IsLayout(layout)) return false;
            return control.device.FindControl(local) == control;
        }

        static void Clear()
        {
            foreach (InputDevice d in all) d.ClearState();
            if (s_Gamepad != null) all.Remove(s_Gamepad);
            s_Gamepad = null;
        }
    }

    public enum Key
    {
        None,
        Space,
        Enter,
        Tab,
        Backquote,
        Quote,
        Semicolon,
        Comma,
        Period,
        Slash,
        Backslash,
        LeftBracket,
        RightBracket,
        Minus,
        Equals,
        A,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        K,
        L,
        M,
        N,
        O,
        P,
        Q,
        R,
        S,
        T,
        U,
        V,
        W,
        X,
        Y,
        Z,
        Digit1,
        Digit2,
        Digit3,
        Digit4,
        Digit5,
        Digit6,
        Digit7,
        Digit8,
        Digit9,
        Digit0,
        LeftShift,
        RightShift,
        LeftAlt,
        RightAlt,
        LeftCtrl,
        RightCtrl,
        LeftMeta,
        RightMeta,
        ContextMenu,
        Escape,
        LeftArrow,
        RightArrow,
        UpArrow,
        DownArrow,
        Backspace,
        PageDown,
        PageUp,
        Home,
        End,
        Insert,
        Delete,
        CapsLock,
        NumLock,
        PrintScreen,
        ScrollLock,
        Pause,
        NumpadEnter,
        NumpadDivide,
        NumpadMultiply,
        NumpadPlus,
        NumpadMinus,
        NumpadPeriod,
        NumpadEquals,
        Numpad0,
        Numpad1,
        Numpad2,
        Numpad3,
        Numpad4,
        Numpad5,
        Numpad6,
        Numpad7,
        Numpad8,
        Numpad9,
        F1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F9,
        F10,
        F11,
        F12
    }
}
