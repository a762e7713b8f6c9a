using System.Collections.Generic;
using other;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// Swaps the material of one SpriteRenderer by VisualState. Added states stack: the one added
    /// last is shown, and removing it shows the one below, or Default when none is left.
    /// </summary>
    public class RenderVisualChanger
    {
        private readonly SpriteRenderer spriteRenderer;

        /// <summary>
        /// In the order they were added; Default is never kept here.
        /// </summary>
        private readonly List<VisualState> visualStates = new List<VisualState>();

        public RenderVisualChanger(SpriteRenderer spriteRenderer)
        {
            this.spriteRenderer = spriteRenderer;
        }

        /// <summary>
        /// Shows the state's material without touching the stack.
        /// </summary>
        public void VisualChange(VisualState state)
        {
            spriteRenderer.material = Class_Singleton<MaterialManager>.Instance[state];
        }

        /// <summary>
        /// Drops every added state and shows only this one.
        /// </summary>
        public void SingleVisualChange(VisualState state)
        {
            visualStates.Clear();
            if (state != VisualState.Default)
            {
                visualStates.Add(state);
            }

            VisualChange(state);
        }

        /// <summary>
        /// Adding a state that is already on the stack moves it to the top.
        /// </summary>
        public void AddVisual(VisualState state)
        {
            visualStates.Remove(state);
            visualStates.Add(state);
            VisualChange(state);
        }

        public void RemoveVisual(VisualState state)
        {
            visualStates.Remove(state);
            VisualChange(CurrentState);
        }

        public void ResetVisual()
        {
            visualStates.Clear();
            VisualChange(VisualState.Default);
        }

        private VisualState CurrentState =>
            visualStates.Count > 0 ? visualStates[visualStates.Count - 1] : VisualState.Default;
    }
}
