// Stand-in for the Input System package (com.unity.inputsystem, UnityEngine.InputSystem): binding
// overrides and interactive rebinding, which takes the next button pressed through the start's
// commands (HostInput) as the binding's new path.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem.Controls;

namespace UnityEngine.InputSystem
{
    public static class InputActionRebindingExtensions
    {
        public static void ApplyBindingOverride(this InputAction action, int bindingIndex, string path)
        {
            if (bindingIndex < 0 || bindingIndex >= action.Bindings.Count) throw new ArgumentOutOfRangeException(nameof(bindingIndex));
            action.SetOverride(bindingIndex, path);
        }

        /// <summary>Rebinds the binding at the index (-1: the action's first plain binding) to the next button pressed.</summary>
        public static RebindingOperation PerformInteractiveRebinding(this InputAction action, int bindingIndex = -1)
        {
            if (bindingIndex < 0)
                for (int i = 0; i < action.Bindings.Count && bindingIndex < 0; i++)
                    if (!action.Bindings[i].isComposite) bindingIndex = i;
            return new RebindingOperation(action, bindingIndex);
        }

        public sealed class RebindingOperation : IDisposable
        {
            static readonly List<RebindingOperation> s_Running = new List<RebindingOperation>();

            readonly InputAction m_Action;
            readonly int m_BindingIndex;
            readonly List<string> m_Excluded = new List<string>();
            string m_CancelPath;
            Action<RebindingOperation> m_OnComplete;
            Action<RebindingOperation> m_OnCancel;

            static RebindingOperation()
            {
                InputFrame.Cleared += s_Running.Clear;
            }

            internal RebindingOperation(InputAction action, int bindingIndex)
            {
                m_Action = action;
                m_BindingIndex = bindingIndex;
            }

            public InputControl selectedControl { get; private set; }
            public bool started { get; private set; }
            public bool completed { get; private set; }
            public bool canceled { get; private set; }

            public RebindingOperation WithCancelingThrough(string binding)
            {
                m_CancelPath = binding;
                return this;
            }

            public RebindingOperation OnComplete(Action<RebindingOperation> callback)
            {
                m_OnComplete = callback;
                return this;
            }

            public RebindingOperation OnCancel(Action<RebindingOperation> callback)
            {
                m_OnCancel = callback;
                return this;
            }

            /// <summary>
            /// Unity throws InvalidOperationException when Start is called while the action is
            /// enabled. This stub starts the operation anyway.
            /// </summary>
            public RebindingOperation Start()
            {
                InputFrame.EnsureHooked();
                if (started) return this;
                started = true;
                completed = canceled = false;
                s_Running.Add(this);
                return this;
            }

            public void Cancel()
            {
                if (!s_Running.Remove(this)) return;
                canceled = true;
                Call(m_OnCancel);
            }

            public void Dispose() => s_Running.Remove(this);

            void Call(Action<RebindingOperation> callback)
            {
                try
                {
                    callback?.Invoke(this);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }

            /// <summary>A button that goes down completes (or cancels) the running operations.</summary>
            internal static void ControlChanged(InputControl control)
            {
                // Only a pressed ButtonControl is taken, so moving a control that is not a
                // ButtonControl never completes or cancels the operation. Unity's default
                // rebinding accepts any control whose actuation passes its magnitude threshold.
                if (s_Running.Count == 0 || !(control is ButtonControl button) || !button.isPressed || control.name == "anyKey") return;
                foreach (RebindingOperation op in s_Running.ToArray())
                {
                    if (op.m_CancelPath != null && InputDevices.Matches(op.m_CancelPath, control))
                    {
                        op.Cancel();
                        continue;
                    }
                    if (op.m_Excluded.Exists(p => InputDevices.Matches(p, control))) continue;
                    s_Running.Remove(op);
                    op.selectedControl = control;
                    if (op.m_BindingIndex >= 0 && op.m_BindingIndex < op.m_Action.Bindings.Count)
                        op.m_Action.SetOverride(op.m_BindingIndex, "<" + control.device.layout + ">/" + control.localPath);
                    op.completed = true;
                    op.Call(op.m_OnComplete);
                }
            }
        }
    }
}
