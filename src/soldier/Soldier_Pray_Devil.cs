/*
 * A summoned ranged soldier that faces the damager's sorted target and attacks unless on cooldown.
 * Each attack fires a TargetBullet whose hit callback adds splash damage around the impact.
 */
using item;
using plug;
using tool;
using so;
using game.Bullet;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_Pray_Devil : SummonRangedSoldier
    {
        protected override void MeleeAtk()
        {
            meleeDamager.SortEnemy();

            var attackEnemy = meleeDamager.targetEnemy;
            soldierDamageable.FightPos = attackEnemy.RealPos;
            soldierMove.FaceToTarget(attackEnemy.RealPos);

            soldierState = meleeDamager.isAtkCd ? SoldierState.Idle : SoldierState.Melee_Atk;
        }

        protected override void Attack()
        {
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(Bullet, shotPoint.position, meleeDamager.targetAttackPos, meleeDamager, OnBulletHit);
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            // A shadow effect appears just below the struck target's feet. Then every other target
            // within range 2 of the bullet is damaged, skipping the one the bullet already hit.
            FadeFxPlayer.RandomShadow(damageable.go.FeetPos + new UnityEngine.Vector3(0, -0.2f), 0.2f,1,0);
            // IsAtkFloat stays on only for the splash loop and is switched off afterwards, so
            // other normal hits are not affected.
            meleeDamager.normalCauseDamager.Parameter.IsAtkFloat = true;
            foreach (var item in meleeDamager.normalCauseDamager.FindAttackTargets(bullet.transform.position, 2))
            {
                if(item!=damageable)
                    meleeDamager.NormalCauseDamage(item);
            }
            meleeDamager.normalCauseDamager.Parameter.IsAtkFloat = false;
        }
    }
}
