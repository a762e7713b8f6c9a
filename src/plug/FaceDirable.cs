using other;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// Which way a scene object faces: its "Body" (or the object itself when it has no body) is
    /// drawn facing right at a positive x scale and turned left by a negative one.
    /// </summary>
    public class FaceDirable : AbstractComponent
    {
        private readonly Transform body;

        public bool isFaceToRight { get; private set; } = true;

        public FaceDirable(ASGo go) : base(go)
        {
            body = go.transform.Find("Body");
            if (body == null)
            {
                body = go.transform;
            }
        }

        /// <summary>
        /// Turns toward target; a target straight above or below keeps the way it faces.
        /// </summary>
        public void FaceToTarget(Vector3 target)
        {
            float dx = target.x - position.x;
            if (dx > 0)
            {
                FaceToTarget(true);
            }
            else if (dx < 0)
            {
                FaceToTarget(false);
            }
        }

        /// <summary>
        /// For an object with no FaceDirable: flips the transform's own x scale toward target.
        /// </summary>
        public static void FaceToTarget(Transform transform, Vector3 target)
        {
            float dx = target.x - transform.position.x;
            if (dx == 0)
            {
                return;
            }
            Vector3 scale = transform.localScale;
            float x = Mathf.Abs(scale.x);
            transform.localScale = new Vector3(dx > 0 ? x : -x, scale.y, scale.z);
        }

        public void FaceToTarget(bool faceToRight)
        {
            isFaceToRight = faceToRight;
            Vector3 scale = body.localScale;
            float x = Mathf.Abs(scale.x);
            body.localScale = new Vector3(faceToRight ? x : -x, scale.y, scale.z);
        }
    }
}
