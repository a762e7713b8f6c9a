// Stand-in for Unity's legacy input (UnityEngine.InputLegacyModule): UnityEngine.Input and KeyCode,
// fed by the start's commands (HostInput). GetKeyDown holds for the one frame after
// the command.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only GetKey, GetKeyDown, GetMouseButtonDown and mousePosition are here, while Unity's Input
    /// also has GetKeyUp, GetMouseButton, GetAxis and GetButton.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, FrameEdges> edges = new Dictionary<KeyCode, FrameEdges>();

        static Input()
        {
            InputFrame.Cleared += () =>
            {
                held.Clear();
                foreach (FrameEdges e in edges.Values) e.Clear();
                mousePosition = Vector3.zero;
            };
        }

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => edges.TryGetValue(key, out FrameEdges e) && e.down;

        public static bool GetMouseButtonDown(int button) => GetKeyDown(MouseKey(button));

        static KeyCode MouseKey(int button) => button >= 0 && button <= 6 ? KeyCode.Mouse0 + button : KeyCode.None;

        /// <summary>Holds or lets go of a key (or mouse or joystick button); a change marks the next frame's down/up.</summary>
        internal static void SetKey(KeyCode key, bool down)
        {
            InputFrame.EnsureHooked();
            if (key == KeyCode.None) return;
            if (down ? !held.Add(key) : !held.Remove(key)) return;
            if (!edges.TryGetValue(key, out FrameEdges e)) edges[key] = e = new FrameEdges();
            if (down) e.MarkDown();
            else e.MarkUp();
        }
    }

    /// <summary>
    /// This is a subset of Unity's KeyCode: names such as F13 are absent, so looking them up by
    /// name fails here.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Quote = 39,
        Comma = 44,
        Minus = 45,
        Period = 46,
        Slash = 47,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        Semicolon = 59,
        Equals = 61,
        LeftBracket = 91,
        Backslash = 92,
        RightBracket = 93,
        BackQuote = 96,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        Keypad0 = 256,
        Keypad1 = 257,
        Keypad2 = 258,
        Keypad3 = 259,
        Keypad4 = 260,
        Keypad5 = 261,
        Keypad6 = 262,
        Keypad7 = 263,
        Keypad8 = 264,
        Keypad9 = 265,
        KeypadPeriod = 266,
        KeypadDivide = 267,
        KeypadMultiply = 268,
        KeypadMinus = 269,
        KeypadPlus = 270,
        KeypadEnter = 271,
        KeypadEquals = 272,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        F6 = 287,
        F7 = 288,
        F8 = 289,
        F9 = 290,
        F10 = 291,
        F11 = 292,
        F12 = 293,
        Numlock = 300,
        CapsLock = 301,
        ScrollLock = 302,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        RightCommand = 309,
        LeftCommand = 310,
        Print = 316,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
        Mouse3 = 326,
        Mouse4 = 327,
        Mouse5 = 328,
        Mouse6 = 329,
        JoystickButton0 = 330,
        JoystickButton1 = 331,
        JoystickButton2 = 332,
        JoystickButton3 = 333,
        JoystickButton4 = 334,
        JoystickButton5 = 335,
        JoystickButton6 = 336,
        JoystickButton7 = 337,
        JoystickButton8 = 338,
        JoystickButton9 = 339
    }
}
