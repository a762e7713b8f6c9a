/*
 * Draws a circle outline around a damager to show its attack range. The sprite scales to the
 * range's diameter, and the ring's radius, line width and segment count are passed to a material
 * copy that belongs to this sprite alone.
 */
using data;
using plug;
using other;
using UnityEngine;

namespace ui
{
    public class SpriteDamagerRange : MonoBehaviour
    {
        private SpriteRenderer spriteRenderer;

        private Material material;

        private float baseWidth = 0.02f;
        
        private void Awake()
        {
            this.spriteRenderer = GetComponent<SpriteRenderer>();
            
            // Copying the shared circle material lets each range sprite set its own shader values
            // without changing the circle on other sprites.
            this.material = new Material(MaterialManager.Instance.circleMaterial);
            
            this.spriteRenderer.material = material;
        }

        public void SetRange(BaseCharacterUi ui, Damager damager)
        {
            transform.SetParent(ui.transform);
            transform.localPosition = Vector3.zero;
            SetRange(damager.normalCauseDamager.FinalAtkRange);
        }
        
        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }
        
        public void SetRange(float atkRange)
        {
            // The scale grows with the range and the line width shrinks by the same factor, so the
            // ring's world thickness stays at 0.04 units. For atkRange 2: scale 4, lineWidth 0.01,
            // radius 0.49, segments 10. For atkRange 15, 8 + 15 = 23 is clamped to 20 segments.
            this.spriteRenderer.transform.localScale = Vector3.one * (atkRange * 2);
            
            var lineWidth = this.baseWidth / atkRange;
            var radius = 0.5f - lineWidth;
            var circleSegmentCount = Mathf.Clamp(8 + (int)atkRange, 8, 20);
            
            this.material.SetFloat("_Radius", radius);
            this.material.SetFloat("_LineWidth", lineWidth);
            this.material.SetFloat("_SegmentCount", circleSegmentCount);
        }
    }
}
