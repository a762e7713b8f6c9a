// Stand-in for the Input System package (com.unity.inputsystem, UnityEngine.InputSystem and
// UnityEngine.InputSystem.Controls): controls hold the value the start's commands give them
// (HostInput); a change reaches the enabled actions bound to the control.

namespace UnityEngine.InputSystem
{
    public abstract class InputControl
    {
        readonly string m_Name;
        internal InputDevice m_Device;
        internal InputControl m_Parent;

        internal InputControl(string name)
        {
            m_Name = name;
        }

        public string name => m_Name;
        public InputDevice device => m_Device;

        /// <summary>The control's path inside its device, such as "leftButton" or "dpad/up".</summary>
        internal string localPath => m_Parent == null || m_Parent is InputDevice ? m_Name : m_Parent.localPath + "/" + m_Name;

        public string path => m_Device == null || m_Device == this ? "/" + m_Name : "/" + m_Device.name + "/" + localPath;

        public abstract object ReadValueAsObject();

        /// <summary>Whether the control counts as actuated (a button past its press point, a vector off zero).</summary>
        internal abstract bool actuated { get; }

        /// <summary>Tells the enabled actions and the parent control that the value changed.</summary>
        internal void Changed()
        {
            InputAction.ControlChanged(this);
            if (m_Parent is IChildListener listener) listener.ChildChanged(this);
            m_Device?.ControlChanged(this);
        }

        public override string ToString() => path;
    }

    internal interface IChildListener
    {
        void ChildChanged(InputControl child);
    }

    public abstract class InputControl<TValue> : InputControl where TValue : struct
    {
        internal TValue m_Value;

        internal InputControl(string name) : base(name)
        {
        }

        public TValue ReadValue() => m_Value;

        public override object ReadValueAsObject() => m_Value;
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class ButtonControl : InputControl<float>
    {
        readonly FrameEdges edges = new FrameEdges();

        internal ButtonControl(string name) : base(name)
        {
        }

        public bool isPressed => m_Value >= 0.5f;

        internal override bool actuated => isPressed;

        /// <summary>Presses or releases the button; nothing happens when it already is in that state.</summary>
        internal bool SetPressed(bool pressed)
        {
            if (pressed == isPressed) return false;
            m_Value = pressed ? 1f : 0f;
            if (pressed) edges.MarkDown();
            else edges.MarkUp();
            Changed();
            return true;
        }

        internal void ClearState()
        {
            m_Value = 0f;
            edges.Clear();
        }
    }

    public class KeyControl : ButtonControl
    {
        internal KeyControl(string name, Key key) : base(name)
        {
            keyCode = key;
        }

        public Key keyCode { get; }
    }

    public class Vector2Control : InputControl<Vector2>
    {
        internal Vector2Control(string name) : base(name)
        {
        }

        internal override bool actuated => m_Value.sqrMagnitude > 0f;

        internal void SetValue(Vector2 v)
        {
            if (v == m_Value) return;
            m_Value = v;
            Changed();
        }
    }

    /// <summary>The d-pad: a vector made of its four buttons.</summary>
    public class DpadControl : Vector2Control, IChildListener
    {
        internal DpadControl(string name) : base(name)
        {
            up = new ButtonControl("up") { m_Parent = this };
            down = new ButtonControl("down") { m_Parent = this };
            left = new ButtonControl("left") { m_Parent = this };
            right = new ButtonControl("right") { m_Parent = this };
        }

        public ButtonControl up { get; }
        public ButtonControl down { get; }
        public ButtonControl left { get; }
        public ButtonControl right { get; }

        void IChildListener.ChildChanged(InputControl child)
        {
            SetValue(new Vector2(right.ReadValue() - left.ReadValue(), up.ReadValue() - down.ReadValue()));
        }
    }
}
