/*
 * Ranged enemy that, once hit down to half health, turns invulnerable, plays its skill and then
 * replaces itself with the enemy from enemyData on the same path.
 */
using plug;
using UnityEngine;
using DG.Tweening;

namespace Enemy
{
    public class HensinDruid : RangedEnemy
    {
        [SerializeField]
        so.EnemyData enemyData;

        public override void OnPopObj()
        {
            base.OnPopObj();
            bodySize.DisableDeadFx(true);
        }

        public override void AfterTakeDamage(Damageable damageable)
        {
            // With MaxHp 100, this fires on any hit that leaves CurHp at 50 or less.
            if (damageable.CurHp <= damageable.MaxHp / 2)
            {
                damageable.SetInvulnerability(true);
                enemyState = EnemyState.Skill;
            }
        }

        protected override void OnSkillAnimComplete()
        {
            other.Mono_Singleton<EnemyManager>.Instance
                .LoadEnemy(enemyData)
                .InitEnemy(nextNav, transform.position);
            enemyDamageable.SetInvulnerability(false);
            DieWithOutDeadAnim();
        }
    }
}
