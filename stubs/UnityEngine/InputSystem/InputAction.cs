// Stand-in for the Input System package (com.unity.inputsystem, UnityEngine.InputSystem): input
// actions with bindings and composite bindings. An enabled action hears the controls its bindings
// name and raises started, performed and canceled as the start's commands (HostInput) move them.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;
using UnityEngine.InputSystem.Utilities;

namespace UnityEngine.InputSystem
{
    public enum InputActionPhase
    {
        Disabled,
        Waiting,
        Started,
        Performed,
        Canceled
    }

    public enum InputActionType
    {
        Value,
        Button,
        PassThrough
    }

    [Serializable]
    public struct InputBinding
    {
        [SerializeField] string m_Name;
        [SerializeField] string m_Path;
        [SerializeField] string m_OverridePath;
        [SerializeField] bool m_IsComposite;
        [SerializeField] bool m_IsPartOfComposite;

        /// <summary>
        /// The action, groups, processors and interactions arguments are dropped in this stub,
        /// while Unity's InputBinding keeps each of them in a property of the same name.
        /// </summary>
        public InputBinding(string path, string action = null, string groups = null, string processors = null, string interactions = null, string name = null)
        {
            m_Path = path;
            m_Name = name;
            m_OverridePath = null;
            m_IsComposite = false;
            m_IsPartOfComposite = false;
        }

        /// <summary>A composite's type ("2DVector") or a part's name ("up").</summary>
        public string name
        {
            get => m_Name;
            set => m_Name = value;
        }

        public string path
        {
            get => m_Path;
            set => m_Path = value;
        }

        public string overridePath
        {
            get => m_OverridePath;
            set => m_OverridePath = value;
        }

        public string effectivePath => string.IsNullOrEmpty(m_OverridePath) ? m_Path : m_OverridePath;

        public bool isComposite
        {
            get => m_IsComposite;
            set => m_IsComposite = value;
        }

        public bool isPartOfComposite
        {
            get => m_IsPartOfComposite;
            set => m_IsPartOfComposite = value;
        }

        public override string ToString() => (m_IsPartOfComposite ? m_Name + ":" : "") + effectivePath;
    }

    [Serializable]
    public sealed class InputAction : IDisposable
    {
        static readonly List<InputAction> s_Enabled = new List<InputAction>();

        [SerializeField] string m_Name;
        [SerializeField] InputActionType m_Type;
        [SerializeField] List<InputBinding> m_Bindings = new List<InputBinding>();

        [NonSerialized] bool m_Enabled;
        [NonSerialized] bool m_Actuated;
        [NonSerialized] InputActionPhase m_Phase = InputActionPhase.Disabled;
        [NonSerialized] InputControl m_ActiveControl;
        [NonSerialized] FrameEdges m_PressEdges;
        [NonSerialized] FrameEdges m_PerformedEdges;

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        static InputAction()
        {
            InputFrame.Cleared += () =>
            {
                foreach (InputAction a in s_Enabled.ToArray()) a.Stop(false);
                s_Enabled.Clear();
            };
        }

        public InputAction()
        {
        }

        /// <summary>
        /// The interactions, processors and expectedControlType arguments are ignored in this stub,
        /// while Unity keeps them on the action.
        /// </summary>
        public InputAction(string name = null, InputActionType type = default, string binding = null, string interactions = null, string processors = null, string expectedControlType = null)
        {
            m_Name = name;
            m_Type = type;
            if (!string.IsNullOrEmpty(binding)) m_Bindings.Add(new InputBinding(binding));
        }

        public string name => m_Name;
        public ReadOnlyArray<InputBinding> bindings => new ReadOnlyArray<InputBinding>(Bindings.ToArray());

        internal List<InputBinding> Bindings => m_Bindings ??= new List<InputBinding>();
        FrameEdges PressEdges => m_PressEdges ??= new FrameEdges();
        FrameEdges PerformedEdges => m_PerformedEdges ??= new FrameEdges();

        public void Enable()
        {
            InputFrame.EnsureHooked();
            if (m_Enabled) return;
            m_Enabled = true;
            m_Phase = InputActionPhase.Waiting;
            s_Enabled.Add(this);
        }

        public void Disable()
        {
            if (!m_Enabled) return;
            Stop(true);
            s_Enabled.Remove(this);
        }

        public void Dispose() => Disable();

        /// <summary>Cancels an action in progress (when told to) and leaves it disabled.</summary>
        void Stop(bool notify)
        {
            bool inProgress = m_Actuated && m_Type != InputActionType.PassThrough;
            InputControl control = m_ActiveControl;
            m_Enabled = false;
            m_Actuated = false;
            if (inProgress && notify) Fire(canceled, InputActionPhase.Canceled, control, null);
            m_Phase = InputActionPhase.Disabled;
            m_ActiveControl = null;
        }

        public override string ToString() => m_Name ?? "<Unnamed>";

        // Hearing the controls ------------------------------------------------------------------

        internal static void ControlChanged(InputControl control)
        {
            InputActionRebindingExtensions.RebindingOperation.ControlChanged(control);
            foreach (InputAction a in s_Enabled.ToArray())
                if (a.m_Enabled) a.Process(control);
        }

        void Process(InputControl changed)
        {
            if (!Evaluate(changed, out InputControl changedSource, out object changedValue, out bool changedActuated)) return;

            InputControl source = null;
            object value = null;
            if (changedActuated)
            {
                source = changedSource;
                value = changedValue;
            }
            else FindActuated(out source, out value);

            bool was = m_Actuated;
            m_Actuated = source != null;
            if (m_Type == InputActionType.PassThrough)
            {
                m_ActiveControl = changedSource;
                if (m_Actuated && !was) PressEdges.MarkDown();
                if (!m_Actuated && was) PressEdges.MarkUp();
                m_Phase = InputActionPhase.Performed;
                PerformedEdges.MarkDown();
                Fire(performed, InputActionPhase.Performed, changedSource, changedValue);
                return;
            }
            if (m_Actuated)
            {
                m_ActiveControl = source;
                if (!was)
                {
                    PressEdges.MarkDown();
                    PerformedEdges.MarkDown();
                    m_Phase = InputActionPhase.Started;
                    Fire(started, InputActionPhase.Started, source, value);
                    if (m_Phase != InputActionPhase.Started) return;
                    m_Phase = InputActionPhase.Performed;
                    Fire(performed, InputActionPhase.Performed, source, value);
                }
                else if (m_Type == InputActionType.Value && source == changedSource)
                {
                    PerformedEdges.MarkDown();
                    m_Phase = InputActionPhase.Performed;
                    Fire(performed, InputActionPhase.Performed, source, value);
                }
            }
            else if (was)
            {
                PressEdges.MarkUp();
                m_ActiveControl = changedSource;
                m_Phase = InputActionPhase.Canceled;
                Fire(canceled, InputActionPhase.Canceled, changedSource, null);
                if (m_Phase == InputActionPhase.Canceled) m_Phase = InputActionPhase.Waiting;
                m_ActiveControl = null;
            }
        }

        void Fire(Action<CallbackContext> callbacks, InputActionPhase phase, InputControl control, object value)
        {
            if (callbacks == null) return;
            var context = new CallbackContext(this, control, phase, value);
            foreach (Action<CallbackContext> callback in callbacks.GetInvocationList())
            {
                try
                {
                    callback(context);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        /// <summary>Finds the binding (or composite) that uses the changed control, with its value now; false when none does.</summary>
        bool Evaluate(InputControl changed, out InputControl source, out object value, out bool actuated)
        {
            source = null;
            value = null;
            actuated = false;
            List<InputBinding> list = Bindings;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].isComposite)
                {
                    int end = CompositeEnd(i);
                    for (int p = i + 1; p < end; p++)
                    {
                        if (!InputDevices.Matches(list[p].effectivePath, changed)) continue;
                        source = changed;
                        value = CompositeValue(i, end, out actuated);
                        return true;
                    }
                    i = end - 1;
                    continue;
                }
                if (list[i].isPartOfComposite || !InputDevices.Matches(list[i].effectivePath, changed)) continue;
                source = changed;
                value = changed.ReadValueAsObject();
                actuated = changed.actuated;
                return true;
            }
            return false;
        }

        /// <summary>Any binding still actuated once the changed one has let go.</summary>
        void FindActuated(out InputControl source, out object value)
        {
            source = null;
            value = null;
            List<InputBinding> list = Bindings;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].isComposite)
                {
                    int end = CompositeEnd(i);
                    object v = CompositeValue(i, end, out bool actuated);
                    if (actuated)
                    {
                        source = FirstActuatedPart(i, end);
                        value = v;
                        return;
                    }
                    i = end - 1;
                    continue;
                }
                if (list[i].isPartOfComposite) continue;
                foreach (InputControl c in Resolve(list[i].effectivePath))
                    if (c.actuated)
                    {
                        source = c;
                        value = c.ReadValueAsObject();
                        return;
                    }
            }
        }

        static IEnumerable<InputControl> Resolve(string bindingPath)
        {
            if (!InputDevices.SplitPath(bindingPath, out string layout, out string local)) yield break;
            foreach (InputDevice d in InputDevices.all.ToArray())
            {
                if (layout != "*" && !d.IsLayout(layout)) continue;
                InputControl c = d.FindControl(local);
                if (c != null) yield return c;
            }
        }

        int CompositeEnd(int compositeIndex)
        {
            int end = compositeIndex + 1;
            while (end < Bindings.Count && Bindings[end].isPartOfComposite) end++;
            return end;
        }

        float PartValue(int start, int end, params string[] names)
        {
            float best = 0f;
            for (int p = start + 1; p < end; p++)
            {
                // Only parts bound to a ButtonControl add to the value. A part bound to an axis,
                // such as a stick's x, reads 0 here, while Unity's composites read any float
                // control through ReadValue<float>.
                if (Array.IndexOf(names, (Bindings[p].name ?? "").ToLowerInvariant()) < 0) continue;
                foreach (InputControl c in Resolve(Bindings[p].effectivePath))
                    if (c is ButtonControl b) best = Math.Max(best, b.ReadValue());
            }
            return best;
        }

        InputControl FirstActuatedPart(int start, int end)
        {
            for (int p = start + 1; p < end; p++)
                foreach (InputControl c in Resolve(Bindings[p].effectivePath))
                    if (c.actuated) return c;
            return null;
        }

        /// <summary>2DVector/Dpad (up, down, left, right), 1DAxis/Axis (negative, positive), and the one-modifier composites.</summary>
        object CompositeValue(int start, int end, out bool actuated)
        {
            // Parameters in parentheses, as in "2DVector(mode=2)", are cut off and never read. Any
            // kind not named below is taken as a one-modifier composite. Unity applies a
            // composite's parameters.
            string kind = (Bindings[start].effectivePath ?? "").Split('(')[0].Trim().ToLowerInvariant();
            switch (kind)
            {
                case "2dvector":
                case "dpad":
                {
                    var v = new Vector2(PartValue(start, end, "right") - PartValue(start, end, "left"), PartValue(start, end, "up") - PartValue(start, end, "down"));
                    if (v.sqrMagnitude > 1f) v = v.normalized;
                    actuated = v.sqrMagnitude > 0f;
                    return v;
                }
                case "1daxis":
                case "axis":
                {
                    float f = PartValue(start, end, "positive") - PartValue(start, end, "negative");
                    actuated = f != 0f;
                    return f;
                }
                default:
                {
                    float f = PartValue(start, end, "modifier", "modifier1") >= 0.5f ? PartValue(start, end, "button", "binding") : 0f;
                    actuated = f >= 0.5f;
                    return f;
                }
            }
        }

        // Setup ---------------------------------------------------------------------------------

        internal void AddBindingInternal(InputBinding binding) => Bindings.Add(binding);

        internal void SetOverride(int index, string path)
        {
            InputBinding b = Bindings[index];
            b.overridePath = path;
            Bindings[index] = b;
        }

        public struct CallbackContext
        {
            readonly InputAction m_Action;
            readonly InputControl m_Control;
            readonly InputActionPhase m_Phase;
            readonly object m_Value;

            internal CallbackContext(InputAction action, InputControl control, InputActionPhase phase, object value)
            {
                m_Action = action;
                m_Control = control;
                m_Phase = phase;
                m_Value = value;
            }

            public InputControl control => m_Control;
            public InputActionPhase phase => m_Phase;
            public bool started => m_Phase == InputActionPhase.Started;

            public TValue ReadValue<TValue>() where TValue : struct => Convert<TValue>(m_Value, m_Action, m_Control);

            public override string ToString() => $"{{ action={m_Action} phase={m_Phase} control={m_Control} }}";

            /// <summary>The value as the type asked for; an action at rest reads default; a wrong type throws, as in Unity.</summary>
            internal static TValue Convert<TValue>(object value, InputAction action, InputControl control) where TValue : struct
            {
                if (value == null) return default;
                if (value is TValue t) return t;
                throw new InvalidOperationException($"Cannot read value of type '{typeof(TValue).Name}' from control '{control}' bound to action '{action}' (value is of type '{value.GetType().Name}')");
            }
        }
    }

    /// <summary>Adding bindings to an action in code.</summary>
    public static class InputActionSetupExtensions
    {
        /// <summary>
        /// The interactions, processors and groups arguments are ignored, and the BindingSyntax
        /// returned has no members. Unity stores these values on the binding and lets the syntax
        /// edit it further.
        /// </summary>
        public static BindingSyntax AddBinding(this InputAction action, string path, string interactions = null, string processors = null, string groups = null)
        {
            action.AddBindingInternal(new InputBinding(path));
            return new BindingSyntax();
        }

        /// <summary>
        /// The interactions and processors arguments are ignored in this stub, while Unity stores
        /// them on the composite binding.
        /// </summary>
        public static CompositeSyntax AddCompositeBinding(this InputAction action, string composite, string interactions = null, string processors = null)
        {
            action.AddBindingInternal(new InputBinding(composite, name: composite.Split('(')[0]) { isComposite = true });
            return new CompositeSyntax(action, action.Bindings.Count - 1);
        }

        public struct BindingSyntax
        {
        }

        public struct CompositeSyntax
        {
            readonly InputAction m_Action;
            readonly int m_Index;

            internal CompositeSyntax(InputAction action, int index)
            {
                m_Action = action;
                m_Index = index;
            }

            /// <summary>Adds a part ("Up", "Negative", "Modifier", "Button") bound to a control path.</summary>
            public CompositeSyntax With(string name, string binding, string groups = null, string processors = null)
            {
                m_Action.AddBindingInternal(new InputBinding(binding, name: name) { isPartOfComposite = true });
                return this;
            }
        }
    }
}
