// Part of the stand-in's input (legacy Input, the Input System package and the UI event system):
// what the start's typed commands do. press/release drive a control by its Input System path
// and the legacy key it stands for; mouse moves the pointer; click delivers a UI click as the
// event system would.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine
{
    public static class HostInput
    {
        static GameObject hovered;

        static HostInput()
        {
            InputFrame.Cleared += () => hovered = null;
        }

        /// <summary>Presses a button by its Input System path, such as "&lt;Keyboard&gt;/space" or "&lt;Mouse&gt;/leftButton".</summary>
        public static void Press(string controlPath) => SetButton(controlPath, true);

        /// <summary>Lets go of a button pressed with Press.</summary>
        public static void Release(string controlPath) => SetButton(controlPath, false);

        static void SetButton(string controlPath, bool pressed)
        {
            InputFrame.EnsureHooked();
            InputDevice device = null;
            InputControl control = null;
            if (InputDevices.SplitPath(controlPath, out string layout, out string local))
            {
                device = InputDevices.ForLayout(layout);
                control = device?.FindControl(local);
            }
            if (!(control is ButtonControl button))
            {
                Debug.LogWarning($"HostInput: no button at {controlPath}");
                return;
            }
            Input.SetKey(LegacyKey(button), pressed);
            button.SetPressed(pressed);
        }

        /// <summary>Moves the pointer to a world point: the screen point is Camera.main's view of it, else (x, y).</summary>
        public static void MoveMouse(float worldX, float worldY)
        {
            InputFrame.EnsureHooked();
            var world = new Vector3(worldX, worldY, 0f);
            Camera cam = Camera.main;
            Vector3 screen = cam != null ? cam.WorldToScreenPoint(world) : world;
            Input.mousePosition = new Vector3(screen.x, screen.y, 0f);
            // The pointer leaves the UI object it was over (there is no UI under a world point here).
            if (hovered != null)
            {
                GameObject left = hovered;
                hovered = null;
                if (left && left.activeInHierarchy)
                {
                    var data = NewPointerData(new Vector2(screen.x, screen.y));
                    Execute<IPointerExitHandler>(left, h => h.OnPointerExit(data), false);
                }
            }
            InputDevices.mouse.position.SetValue(new Vector2(screen.x, screen.y));
        }

        /// <summary>
        /// A left click on the active object at a hierarchy path ("Canvas/MainPanel/StartButton"): pointer
        /// enter, a frame later down, up and click, each to the first object from it up through its
        /// parents that handles the event. False when no active object has that path.
        /// </summary>
        public static bool Click(string hierarchyPath)
        {
            InputFrame.EnsureHooked();
            GameObject target = FindActive(hierarchyPath);
            if (target == null) return false;
            if (EventSystem.current == null) new GameObject("EventSystem").AddComponent<EventSystem>();

            Vector2 position = ScreenPosition(target);
            PointerEventData data = NewPointerData(position);
            data.pressPosition = position;
            data.pointerEnter = target;
            data.rawPointerPress = target;
            data.eligibleForClick = true;
            data.clickCount = 1;
            data.clickTime = Time.unscaledTime;

            GameObject enterHandler = Handler<IPointerEnterHandler>(target);
            if (hovered != null && hovered != enterHandler)
            {
                GameObject left = hovered;
                hovered = null;
                if (left && left.activeInHierarchy) Execute<IPointerExitHandler>(left, h => h.OnPointerExit(data), false);
            }
            if (enterHandler != null && hovered != enterHandler)
            {
                hovered = enterHandler;
                Execute<IPointerEnterHandler>(enterHandler, h => h.OnPointerEnter(data), false);
            }
            // The pointer rests on the object for a frame before it presses, as a player's does.
            Engine.RunFrames(1);
            if (!target.activeInHierarchy) return true;

            data.pointerPress = Handler<IPointerDownHandler>(target) ?? Handler<IPointerClickHandler>(target);
            data.pointerClick = Handler<IPointerClickHandler>(target);
            Execute<IPointerDownHandler>(target, h => h.OnPointerDown(data), true);
            if (!target.activeInHierarchy) return true;
            Execute<IPointerUpHandler>(target, h => h.OnPointerUp(data), true);
            if (!target.activeInHierarchy) return true;
            Execute<IPointerClickHandler>(target, h => h.OnPointerClick(data), true);
            return true;
        }

        static PointerEventData NewPointerData(Vector2 position)
        {
            return new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left, position = position };
        }

        /// <summary>An object's screen point: its position under a screen-space overlay canvas, else Camera.main's view of it.</summary>
        static Vector2 ScreenPosition(GameObject go)
        {
            Vector3 p = go.transform.position;
            Canvas canvas = go.GetComponentInParent<Canvas>();
            Camera cam = Camera.main;
            if ((canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay) || cam == null) return new Vector2(p.x, p.y);
            Vector3 s = cam.WorldToScreenPoint(p);
            return new Vector2(s.x, s.y);
        }

        static GameObject FindActive(string hierarchyPath)
        {
            if (string.IsNullOrEmpty(hierarchyPath)) return null;
            string[] parts = hierarchyPath.Trim('/').Split('/');
            foreach (GameObject root in Engine.AllRoots())
            {
                if (root.name != parts[0]) continue;
                GameObject found = FindBelow(root, parts, 1);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject FindBelow(GameObject go, string[] parts, int index)
        {
            if (!go.activeInHierarchy || !HostView.Drawn(go)) return null;
            if (index == parts.Length) return go;
            foreach (Transform child in go.transform.children)
            {
                if (child.name != parts[index]) continue;
                GameObject found = FindBelow(child.gameObject, parts, index + 1);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The first object from go up through its parents with an active component handling T.</summary>
        static GameObject Handler<T>(GameObject go) where T : class
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (Component c in t.gameObject.components)
                    if (c is T && Handles(c)) return t.gameObject;
            return null;
        }

        static bool Handles(Component c) => !c.destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled);

        /// <summary>Calls every component handling T on the handling object (found from go upward when bubbling).</summary>
        static void Execute<T>(GameObject go, Action<T> call, bool bubble) where T : class
        {
            GameObject handler = bubble ? Handler<T>(go) : go;
            if (handler == null) return;
            foreach (Component c in handler.components.ToArray())
            {
                if (!(c is T h) || !Handles(c)) continue;
                try
                {
                    call(h);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        // The legacy key a control stands for ---------------------------------------------------

        static readonly Dictionary<Key, KeyCode> renamedKeys = new Dictionary<Key, KeyCode>
        {
            { Key.Enter, KeyCode.Return },
            { Key.Backquote, KeyCode.BackQuote },
            { Key.LeftCtrl, KeyCode.LeftControl },
            { Key.RightCtrl, KeyCode.RightControl },
            { Key.LeftMeta, KeyCode.LeftCommand },
            { Key.RightMeta, KeyCode.RightCommand },
            { Key.ContextMenu, KeyCode.Menu },
            { Key.NumLock, KeyCode.Numlock },
            { Key.PrintScreen, KeyCode.Print },
            { Key.NumpadEnter, KeyCode.KeypadEnter },
            { Key.NumpadDivide, KeyCode.KeypadDivide },
            { Key.NumpadMultiply, KeyCode.KeypadMultiply },
            { Key.NumpadPlus, KeyCode.KeypadPlus },
            { Key.NumpadMinus, KeyCode.KeypadMinus },
            { Key.NumpadPeriod, KeyCode.KeypadPeriod },
            { Key.NumpadEquals, KeyCode.KeypadEquals }
        };

        static readonly string[] joystickButtons =
        {
            "buttonSouth", "buttonEast", "buttonWest", "buttonNorth", "leftShoulder", "rightShoulder", "select", "start", "leftStickPress", "rightStickPress"
        };

        static KeyCode LegacyKey(ButtonControl button)
        {
            switch (button.device)
            {
                case Keyboard _ when button is KeyControl key:
                {
                    if (renamedKeys.TryGetValue(key.keyCode, out KeyCode renamed)) return renamed;
                    string n = key.keyCode.ToString();
                    if (n.StartsWith("Digit")) n = "Alpha" + n.Substring(5);
                    else if (n.StartsWith("Numpad")) n = "Keypad" + n.Substring(6);
                    return Enum.TryParse(n, out KeyCode code) ? code : KeyCode.None;
                }
                case Mouse mouse:
                    if (button == mouse.leftButton) return KeyCode.Mouse0;
                    if (button == mouse.rightButton) return KeyCode.Mouse1;
                    if (button == mouse.middleButton) return KeyCode.Mouse2;
                    break;
                case Gamepad _:
                {
                    int i = Array.IndexOf(joystickButtons, button.localPath);
                    if (i >= 0) return KeyCode.JoystickButton0 + i;
                    break;
                }
            }
            return KeyCode.None;
        }
    }
}
