using buff;
using game.manager;
using item;
using other;
using plug;
using so;
using tool;
using UnityEngine;
using UnityEngine.Events;

namespace game.Bullet
{
    /// <summary>
    /// A pooled projectile. ResetBullet puts it at its start with its target point and damager and
    /// calls BulletPrepare; once BulletShot has run it steps every fixed update (UpdateBullet) and
    /// finishes on reaching the target (PushBulletCondition): HitPoint deals the damage and plays
    /// the hit effect, BulletComplete is told, and it goes back to the pool of its BulletData.
    /// </summary>
    public class Bullet : MonoBehaviour, INormalPoolObj
    {
        /// <summary>
        /// Within this distance of the target point the bullet counts as arrived.
        /// </summary>
        private const float hitDistance = 0.2f;

        /// <summary>
        /// Flight speed in units per second (the rigidbody bullets scale it their own way; the
        /// falling ones use it as gravity scale).
        /// </summary>
        [SerializeField] protected float speed = 10f;

        /// <summary>
        /// Played every data.flyFxTimes seconds along the flight.
        /// </summary>
        [SerializeField] protected FxData flyFx;

        /// <summary>
        /// Played where the bullet hits.
        /// </summary>
        [SerializeField] protected FxData hitFx;

        /// <summary>
        /// How the bullet turns in flight: not at all, its up axis toward where it flies, or
        /// spinning by data.paramater.rotaSpeed turns per second.
        /// </summary>
        [SerializeField] protected BulletRotaType rotaType = BulletRotaType.WatchToTarget;

        public BulletData data { get; private set; }

        protected TrailRenderer trail;

        protected EventExtraFloat moveSpeed;

        protected BulletCauseDamager bulletCauseDamager;

        protected Vector3 shotPos;

        protected Vector3 targetPos;

        /// <summary>
        /// The way the bullet is heading, from where it is to its target point.
        /// </summary>
        protected Vector3 currentDir;

        /// <summary>
        /// The bullet's z angle, which its hit effect takes over.
        /// </summary>
        protected float bulletRotation => transform.eulerAngles.z;

        /// <summary>
        /// Told once, after the hit; cleared when the bullet goes back to the pool.
        /// </summary>
        protected UnityAction<Bullet> BulletComplete;

        private bool isShot;
        private float flyFxTime;

        private void Awake()
        {
            moveSpeed = new EventExtraFloat(speed);
            bulletCauseDamager = new BulletCauseDamager();
            trail = GetComponentInChildren<TrailRenderer>();
            OnAwake();
        }

        protected virtual void OnAwake()
        {
        }

        /// <summary>
        /// Set by BulletManager before each shot.
        /// </summary>
        public void SetData(BulletData data)
        {
            this.data = data;
        }

        public void AddBulletComplete(UnityAction<Bullet> action)
        {
            BulletComplete += action;
        }

        /// <summary>
        /// Told for every damageable the bullet damages.
        /// </summary>
        public void AddBulletHit(UnityAction<Bullet, Damageable> action)
        {
            bulletCauseDamager.AddOnHit(action);
        }

        /// <summary>
        /// Damage comes from the damager's normal cause unless SetCauseDamager gives another one.
        /// </summary>
        public T ResetBullet<T>(Vector3 startPos, Vector3 target, Damager damager) where T : Bullet
        {
            targetPos = target;
            moveSpeed.Value = speed;
            bulletCauseDamager.SetDamage(damager, this);
            shotPos = startPos;
            transform.position = startPos;
            currentDir = (target - startPos).normalized;
            BulletPrepare();
            return this as T;
        }

        /// <summary>
        /// The cause of damage for skill shots, which hit with the skill's numbers instead of the
        /// normal attack's.
        /// </summary>
        public void SetCauseDamager(Damager damager, CauseDamager causeDamager)
        {
            bulletCauseDamager.SetDamage(damager, causeDamager, this);
        }

        /// <summary>
        /// Shoots at once; subclasses that aim or wait first shoot themselves.
        /// </summary>
        protected virtual void BulletPrepare()
        {
            BulletShot();
        }

        /// <summary>
        /// From here the bullet flies: it steps every fixed update and plays its fly effect.
        /// </summary>
        protected void BulletShot()
        {
            isShot = true;
            flyFxTime = 0;
        }

        private void FixedUpdate()
        {
            if (!isShot) return;

            if (transform.DisLongerThan(targetPos, 0.0001f))
            {
                currentDir = (targetPos - transform.position).normalized;
            }

            UpdateBullet();

            flyFxTime += Time.fixedDeltaTime;
            if (data.flyFxTimes > 0 && flyFxTime >= data.flyFxTimes)
            {
                flyFxTime -= data.flyFxTimes;
                FlyFxPlay();
            }

            if (PushBulletCondition())
            {
                FinishBullet();
            }
        }

        protected virtual void UpdateBullet()
        {
            UpdatePos();
            UpdateBulletPosition();
            UpdateBulletRotation();
        }

        /// <summary>
        /// Where the bullet aims; a plain bullet keeps the point it was given.
        /// </summary>
        protected virtual void UpdatePos()
        {
        }

        protected virtual void UpdateBulletPosition()
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPos,
                moveSpeed.FinalValue * Time.fixedDeltaTime);
        }

        protected virtual void UpdateBulletRotation()
        {
            switch (rotaType)
            {
                case BulletRotaType.WatchToTarget:
                    // The sprite's nose is its up axis, while Atan2 measures from +x.
                    float angle = Mathf.Atan2(currentDir.y, currentDir.x) * Mathf.Rad2Deg - 90f;
                    transform.rotation = Quaternion.Euler(0, 0, angle);
                    break;
                case BulletRotaType.RotateSelf:
                    transform.Rotate(0, 0, data.paramater.rotaSpeed * 360f * Time.fixedDeltaTime);
                    break;
            }
        }

        /// <summary>
        /// True once the bullet is at its target point.
        /// </summary>
        protected virtual bool PushBulletCondition()
        {
            return !transform.DisLongerThan(targetPos, hitDistance);
        }

        protected virtual void FinishBullet()
        {
            isShot = false;
            HitPoint();
            BulletComplete?.Invoke(this);
            ReleaseObj();
        }

        /// <summary>
        /// A plain bullet damages everything in reach of its target point.
        /// </summary>
        protected virtual void HitPoint()
        {
            HitFxPlay();
            bulletCauseDamager.AoeBulletHit(targetPos);
        }

        protected virtual void FlyFxPlay()
        {
            FxPlayer.PlayFx(flyFx, transform.position)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
        }

        protected virtual void HitFxPlay()
        {
            FxPlayer.PlayFx(hitFx, targetPos)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }

        /// <summary>
        /// A bullet taken from the pool starts without the trail it left last time.
        /// </summary>
        public virtual void ResetTrailEffect()
        {
            if (trail != null)
            {
                trail.Clear();
            }
        }

        #region 对象池

        /// <summary>
        /// Bullets are pooled by their BulletData's name, since one bullet class serves many
        /// prefabs.
        /// </summary>
        public string poolId => data.paramater.Name;

        public bool isInPool { get; set; }

        public GameObject GetObj()
        {
            return gameObject;
        }

        public void ReleaseObj()
        {
            Mono_Singleton<PoolManager>.Instance.PushObj(poolId, this);
        }

        public virtual void OnPopObj()
        {
            transform.SetParent(Mono_Singleton<GameManager>.Instance.GameStuffs);
            transform.rotation = Quaternion.identity;
            ResetTrailEffect();
        }

        public virtual void OnPushObj()
        {
            isShot = false;
            BulletComplete = null;
            bulletCauseDamager.Clear();
            moveSpeed.Reset();
        }

        public void DestroyObj()
        {
            Destroy(gameObject);
        }

        #endregion
    }
}
