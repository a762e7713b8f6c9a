/*
 * Singleton pointer arrow that starts hidden, is shown, moved, rotated or flipped on request, and
 * is hidden again with its rotation and scale reset.
 */
using other;
using UnityEngine;

namespace timeline
{
    public class HandPoint : Mono_Singleton<HandPoint>
    {
        private bool isCheck;

        protected override void Awake()
        {
            base.Awake();
            // Hidden right after the singleton is set up, so it only appears once a Set method
            // activates it.
            gameObject.SetActive(false);
        }

        public void SetArrowWithCollider(Vector2 position)
        {
            gameObject.SetActive(true);
            transform.position = position;
        }

        public void SetArrow(Vector2 position)
        {
            // Moves the arrow without activating it, so a hidden arrow stays hidden.
            transform.position = position;
        }

        public void Disable()
        {
            // Rotation and scale are reset so a later unrotated show starts from the default pose.
            transform.rotation = Quaternion.Euler(0, 0, 0);
            transform.localScale = Vector3.one;
            gameObject.SetActive(false);
        }

        public void SetArrowWithColliderWithRota(Vector2 position, float rota, bool flipY = true)
        {
            gameObject.SetActive(true);
            // Moved last among its siblings, which draws it above them in a UI hierarchy.
            transform.SetAsLastSibling();
            transform.position = position;
            transform.rotation = Quaternion.Euler(0, 0, rota);
            // flipY mirrors along Y: rota 90 with the default flip gives z rotation 90 and scale
            // (1, -1, 1).
            transform.localScale = new Vector3(1, flipY ? -1 : 1, 1);
        }
    }
}
