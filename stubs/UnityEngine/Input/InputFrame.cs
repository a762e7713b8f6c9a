// Stand-in for Unity's input update (legacy Input and the Input System package): a press or a
// release given between frames counts as "this frame" during exactly the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A down and an up edge that are seen during the one frame after they were marked.</summary>
    internal sealed class FrameEdges
    {
        bool pendingDown;
        bool pendingUp;

        public bool down { get; private set; }
        public bool up { get; private set; }

        public void MarkDown()
        {
            pendingDown = true;
            InputFrame.Pending(this);
        }

        public void MarkUp()
        {
            pendingUp = true;
            InputFrame.Pending(this);
        }

        internal void Begin()
        {
            down = pendingDown;
            up = pendingUp;
            pendingDown = pendingUp = false;
        }

        internal void End() => down = up = false;

        internal void Clear()
        {
            End();
            pendingDown = pendingUp = false;
        }
    }

    /// <summary>Moves marked edges into the next frame and clears them when it ends; clears all input on Engine.Reset.</summary>
    internal static class InputFrame
    {
        static readonly HashSet<FrameEdges> pending = new HashSet<FrameEdges>();
        static readonly List<FrameEdges> current = new List<FrameEdges>();

        /// <summary>Raised when Engine.Reset has cleared the world: every input stand-in drops its state.</summary>
        internal static event Action Cleared;

        static InputFrame()
        {
            Engine.FrameStarted += Begin;
            Engine.FrameEnded += End;
            Engine.ResetDone += Reset;
        }

        /// <summary>Makes sure the frame hooks are in place.</summary>
        internal static void EnsureHooked()
        {
        }

        internal static void Pending(FrameEdges edges) => pending.Add(edges);

        static void Begin()
        {
            foreach (FrameEdges e in pending)
            {
                e.Begin();
                current.Add(e);
            }
            pending.Clear();
        }

        static void End()
        {
            foreach (FrameEdges e in current) e.End();
            current.Clear();
        }

        static void Reset()
        {
            foreach (FrameEdges e in pending) e.Clear();
            foreach (FrameEdges e in current) e.Clear();
            pending.Clear();
            current.Clear();
            Cleared?.Invoke();
        }
    }
}
