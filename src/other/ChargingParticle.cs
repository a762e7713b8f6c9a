/*
 * A pooled particle that flies from a start point to a target along a randomly bent curve and
 * returns to the pool on arrival. It gets a random uniform size each time it is popped.
 */
using tool;
using UnityEngine;

namespace other
{
    public class ChargingParticle : MonoPoolObj
    {
        [SerializeField] 
        private Vector2 sizeRange = Vector2.one;
        [SerializeField] 
        private float speed = 20f;
        
        private Vector2 targetPos;
        private Vector2 startPos;

        public static string path = "Prefab/Other/Items/ChargingParticle";
        private TrailRenderer trailRenderer;
        
        public static ChargingParticle GetChargingParticle()
        {
            return Mono_Singleton<PoolManager>.Instance.PopObj<ChargingParticle>("ChargingParticle", path);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            GetSize();
        }

        /// <summary>
        /// One value serves for both x and y, e.g. sizeRange (0.5, 1.5) may give 0.8 and a scale of
        /// (0.8, 0.8, 1).
        /// </summary>
        private void GetSize()
        {
            float num = Random.Range(sizeRange.x, sizeRange.y);
            transform.localScale = new Vector3(num, num, 1f);
        }

        public void SetTarget(Vector2 start, Vector2 target)
        {
            targetPos = target;
            startPos = start;
            transform.position = start;
            // The bend point comes from CurveTool with two random factors, each between 0.2 and
            // 0.5, so each particle takes a different path.
            Vector3 vector = CurveTool.Curve.GetRandomInflectionPont(startPos, target, Random.Range(0.2f,0.5f),Random.Range(0.2f,0.5f));
            this.CurveMove(speed, vector, target, OnComplete);
        }

        /// <summary>
        /// Called when CurveMove reaches the target.
        /// </summary>
        private void OnComplete()
        {
            ReleaseObj();
        }
    }
}
