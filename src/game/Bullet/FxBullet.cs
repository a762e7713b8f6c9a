using item;

namespace game.Bullet
{
    /// <summary>
    /// A target bullet drawn by its fly effect: the effect is carried along as the bullet's body
    /// for the whole flight and ends at the hit.
    /// </summary>
    public class FxBullet : TargetBullet
    {
        private FxPlayer bodyFx;

        protected override void BulletPrepare()
        {
            bodyFx = FxPlayer.PlayFx(flyFx, transform.position);
            if (bodyFx != null)
            {
                bodyFx.transform.SetParent(transform);
            }

            base.BulletPrepare();
        }

        /// <summary>
        /// The fly effect is the body, so none is left behind along the way.
        /// </summary>
        protected override void FlyFxPlay()
        {
        }

        protected override void HitFxPlay()
        {
            ReleaseBodyFx();
            base.HitFxPlay();
        }

        public override void OnPushObj()
        {
            ReleaseBodyFx();
            base.OnPushObj();
        }

        private void ReleaseBodyFx()
        {
            if (bodyFx == null) return;
            bodyFx.ReleaseObj();
            bodyFx = null;
        }
    }
}
