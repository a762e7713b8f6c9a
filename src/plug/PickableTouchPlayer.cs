/*
 * Marks an interactive collider and links it to the IPickable found on its own or a parent object.
 * The static queries gather every such marker within pickableTouchRadius on the scene-interactive
 * layer around a point, by default the player's centre, and return the nearest one by 2D distance.
 */
using pick;
using UnityEngine;
using Player;
using game;
using game.Other;

namespace plug
{
    public class PickableTouchPlayer : MonoBehaviour
    {
        public static float pickableTouchRadius = .2f;
        public IPickable pickable { get; private set; }
        protected void Awake()
        {
            // Unity's GetComponentInParent checks this GameObject first and then its parents.
            pickable = GetComponentInParent<IPickable>();
        }

        public static IPickable GetClosestPickable()
        {
            return GetClosestPickable(PlayerController.Instance.CenterPos);
        }

        public static IPickable GetClosestPickable(Vector3 pos)
        {
            var colliders = VectorThing.FindCircleAllCollider<PickableTouchPlayer>(pos, pickableTouchRadius, StaticValue.Layer_SceneInteractive);
            // Sorts by distance to each pickable's interactive transform in 2D, so a difference in
            // z is ignored.
            colliders.Sort((a, b) =>
            {
                float distanceA = Vector2.Distance(pos, a.pickable.interActiveTransform.position);
                float distanceB = Vector2.Distance(pos, b.pickable.interActiveTransform.position);
                return distanceA.CompareTo(distanceB);
            });
            // Returns null when no marker is in range.
            return colliders.Count > 0 ? colliders[0].pickable : null;
        }
        public static TowerPickable GetClosestTowerPickable()
        {
            return GetClosestTowerPickable(PlayerController.Instance.CenterPos);
        }
        public static TowerPickable GetClosestTowerPickable(Vector3 pos)
        {
            var colliders = VectorThing.FindCircleAllCollider<PickableTouchPlayer>(pos, pickableTouchRadius, StaticValue.Layer_SceneInteractive);
            Debug.Log(colliders);
            colliders.Sort((a, b) =>
            {
                // Non-tower entries get 9999 so that any tower sorts first; if none are towers,
                // the first entry is not a tower and the as cast returns null.
                float distanceA = a.pickable.Pickable is TowerPickable ? Vector2.Distance(pos, a.pickable.interActiveTransform.position) : 9999;
                float distanceB = b.pickable.Pickable is TowerPickable ? Vector2.Distance(pos, b.pickable.interActiveTransform.position) : 9999;
                return distanceA.CompareTo(distanceB);
            });
            return colliders.Count > 0 ? colliders[0].pickable.Pickable as TowerPickable : null;
        }
    }
}
