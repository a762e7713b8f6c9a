using other;
using UnityEngine;

namespace game.Bullet
{
    /// <summary>
    /// A bullet lobbed in an arc to a fixed point (BulletManager.Shot_ParabolaBullet); speed is the
    /// arc's gravity. It lands on the point and damages everything around it.
    /// </summary>
    public class ParabolaBullet : Bullet
    {
        /// <summary>
        /// How far the top of the arc rises above the higher of the two ends.
        /// </summary>
        [SerializeField] private float curveHeight = 2f;

        private Parabola parabola;

        protected override void OnAwake()
        {
            parabola = new Parabola();
        }

        protected override void BulletPrepare()
        {
            parabola.Reset(shotPos, targetPos, curveHeight, speed);
            BulletShot();
        }

        /// <summary>
        /// Heads along the arc, so the bullet faces the way it moves.
        /// </summary>
        protected override void UpdateBulletPosition()
        {
            Vector3 pos = parabola.Update();
            Vector3 delta = pos - transform.position;
            if (delta != Vector3.zero)
            {
                currentDir = delta.normalized;
            }

            transform.position = pos;
        }

        protected override bool PushBulletCondition()
        {
            return parabola.hasReached;
        }
    }
}
