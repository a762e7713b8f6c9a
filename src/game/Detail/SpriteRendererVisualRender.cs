/*
 * Wraps a RenderVisualChanger built around the required SpriteRenderer on the same object and
 * forwards visual state calls to it. Awake builds the changer and sets the Default state. Each
 * public method checks for the changer first, so calls made before Awake do nothing instead of
 * throwing.
 */
using game.Other;
using plug;
using UnityEngine;

namespace game.Detail
{
    /// <summary>
    /// Makes sure GetComponent in Awake finds a SpriteRenderer.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]

    public class SpriteRendererVisualRender : MonoBehaviour
    {
        RenderVisualChanger renderVisualChanger;
        SpriteRenderer spriteRenderer;
        
        private void Awake()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
            renderVisualChanger = new RenderVisualChanger(spriteRenderer);
            renderVisualChanger.VisualChange(VisualState.Default);
            
        }
        
        /// <summary>
        /// Forwards to the changer's SingleVisualChange; AddVisual and RemoveVisual below are the
        /// calls the hover highlight uses.
        /// </summary>
        public void SingleVisualChange(VisualState state)
        {
            if (renderVisualChanger != null)
            {
                renderVisualChanger.SingleVisualChange(state);
            }
        }
        public void AddVisual(VisualState state)
        {
            if (renderVisualChanger != null)
            {
                renderVisualChanger.AddVisual(state);
            }
        }

        public void RemoveVisual(VisualState state)
        {
            if (renderVisualChanger != null)
            {
                renderVisualChanger.RemoveVisual(state);
            }
        }
        public void ResetVisual()
        {
            if (renderVisualChanger != null)
            {
                renderVisualChanger.ResetVisual();
            }
        }
    }
    
    
}
