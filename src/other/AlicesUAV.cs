/*
 * Pooled effect that locks onto one enemy and strikes it for the hero that Hero_Alice refers to.
 * Load pops an instance from PoolManager. AttackEnemyByBlue or AttackEnemyByRed then binds the
 * enemy, restarts the matching attack animation, places and orients the sprite, and subscribes to
 * the enemy's before-die event. Update keeps the object on the enemy's center each frame through
 * targetPos. BlueAttack and RedAttack deal the hit and add the buff. BeforeDie and OnPushObj both
 * unsubscribe and clear the enemy, so a recycled instance holds no stale target.
 */
using buff;
using buff.buff;
using game;
using game.manager;
using hero;
using plug;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class AlicesUAV : MonoPoolObj
    {
        private static readonly string Name = "AlicesUAV";
        private static readonly string Path = "Prefab/Other/Items/" + Name;
        
        private data.FxAudioSourceClip blueHitClip;
        private data.FxAudioSourceClip redHitClip;

        /// <summary>
        /// Refreshes the cached position only while the enemy is set and alive. After that it
        /// returns the last known center, so the effect stays where the enemy was instead of
        /// jumping.
        /// </summary>
        private Vector3 targetPos
        {
            get
            {
                if (enemy != null && enemy.isAlive)
                {
                    _targetPos = enemy.go.CenterPos;
                }

                return _targetPos;
            }
        }

        private Vector3 _targetPos;
        
        private Damageable enemy;
        private Animator animator;
        
        public static AlicesUAV Load()
        {
            return Mono_Singleton<PoolManager>.Instance.PopObj<AlicesUAV>(Name, Path);
        }

        protected override void OnAwake()
        {
            animator = GetComponent<Animator>();
            blueHitClip = new data.FxAudioSourceClip(Hero_Audio_Alice.Instance.Hero_Alice_Blue_HitFx);
            redHitClip = new data.FxAudioSourceClip(Hero_Audio_Alice.Instance.Hero_Alice_Red_HitFx);
        }
        
        public void AttackEnemyByBlue(Damageable enemy, float angle)
        {
            this.enemy = enemy;
            // Layer 0 at normalized time 0 restarts the clip even if the same state is already
            // playing.
            animator.Play(AnimaHash.state_Attack_1, 0, 0);
            transform.position = targetPos;
            
            CheckAngle(angle);

            this.enemy.AddBeforeDieEvent(BeforeDie);
        }
        
        public void AttackEnemyByRed(Damageable enemy, float angle)
        {
            this.enemy = enemy;
            animator.Play(AnimaHash.state_Attack_2, 0, 0);
            transform.position = targetPos;
            
            CheckAngle(angle);
            
            this.enemy.AddBeforeDieEvent(BeforeDie);
        }

        private void Update()
        {
            transform.position = targetPos;
        }

        /// <summary>
        /// angle is in degrees. For angles in (90, 270] the sprite is mirrored on x and rotated by
        /// angle minus 180, e.g. 135 gives scale x -1 and z rotation -45. Any other value,
        /// including 90 and negatives, uses the plain angle, e.g. 45 gives z rotation 45.
        /// </summary>
        private void CheckAngle(float angle) //判定图片面朝方向
        {
            if (angle > 90 && angle <= 270) //面朝左侧 翻转x
            {
                transform.localScale = new Vector3(-1, 1, 1);
                transform.rotation = Quaternion.Euler(0, 0, -(180 - angle));
            }
            else
            {
                transform.localScale = new Vector3(1, 1, 1);
                transform.rotation = Quaternion.Euler(0, 0, angle);
            }
        }

        #region Attack
        private void BlueAttack()
        {
            if(enemy != null)
            {
                Hero_Alice.alice.damager.NormalCauseDamage(enemy);

                // The enemy is checked again after the damage because a killing hit can run
                // BeforeDie, which clears the field. The buff is added only when Alice's buff flag
                // is set.
                if (enemy != null && Hero_Alice.alice.isWithBuff)
                {
                    enemy.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_Hero_Alice_UAV_1>(Hero_Alice.alice).StartBuff();
                }
            }
        }

        private void RedAttack()
        {
            if (enemy != null)
            {
                Hero_Alice.alice.damager.NormalCauseDamage(enemy);

                if (enemy != null && Hero_Alice.alice.isWithBuff)
                {
                    // Where blue starts Buff_Hero_Alice_UAV_1, red advances Buff_Hero_Alice_UAV_2
                    // with NextState.
                    enemy.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_Hero_Alice_UAV_2>(Hero_Alice.alice).NextState();
                }
            }
        }
        #endregion

        #region Audio
        public void PlayBlueHitClip()
        {
            blueHitClip.PlayClip();
        }
        
        public void PlayRedHitClip()
        {
            redHitClip.PlayClip();
        }
        #endregion

        /// <summary>
        /// Unsubscribes first and then clears the enemy, so later attacks skip the hit and
        /// targetPos freezes.
        /// </summary>
        private void BeforeDie(Damageable damageable)
        {
            enemy.RemoveBeforeDieEvent(BeforeDie);
            enemy = null;
        }

        public override void OnPushObj()
        {
            base.OnPushObj();

            // Covers the case where the effect returns to the pool before its enemy died, so the
            // enemy's event list no longer holds this instance.
            if (enemy != null)
            {
                enemy.RemoveBeforeDieEvent(BeforeDie);
                enemy = null;
            }
        }
    }
}
