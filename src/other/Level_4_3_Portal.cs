/*
 * Teleports enemies between a pair of portal triggers. An entry portal (enterPortal true) strips
 * an arriving enemy's buffs, makes it control-immune, invulnerable and undamageable, and hides its
 * HP bar. After 2 s it moves the enemy to its third-to-last waypoint. An exit portal (enterPortal
 * false) restores those flags when the enemy leaves its trigger.
 */
using Enemy;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_4_3_Portal : MonoBehaviour
    {
        [SerializeField] private bool enterPortal;
        [SerializeField] private Transform target;


        private void OnTriggerEnter2D(Collider2D other)
        {
            if (!enterPortal)
            {
                return;
            }
            // The collider may sit on a child object, so the enemy is looked up through its
            // parents; objects that are not BaseEnemy are ignored.
            ASGo go = other.gameObject.GetComponentInParent<ASGo>();
            if (go is BaseEnemy enemy)
            {
                enemy.buffable.ClearAllBuff();
                enemy.StatusContainer.SetImmunityControl(true);
                enemy.enemyDamageable.SetInvulnerability(true);
                enemy.enemyDamageable.Enable(false);
                enemy.enemyDamageable.BaseDamageableHandle.worldHpBar.HideHpBar();
                Mono_Extend.DelayExecute(this,2,
                    () => { DelayPortal(enemy); });
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (enterPortal)
            {
                return;
            }
            ASGo go = other.gameObject.GetComponentInParent<ASGo>();
            if (go is BaseEnemy enemy)
            {
                enemy.buffable.ClearAllBuff();
                enemy.enemyDamageable.Enable(true);
                enemy.StatusContainer.SetImmunityControl(false);
                enemy.enemyDamageable.SetInvulnerability(false);
                Debug.Log("Exit: "+enemy.name);
            }
        }

        private void DelayPortal(BaseEnemy enemy)
        {
            // Needs at least three waypoints: the enemy reappears at WayPoints[Count-3] and heads
            // for WayPoints[Count-2].
            enemy.transform.position = enemy.WayPoints[enemy.WayPoints.Count-3];
            enemy.SetTarget(enemy.WayPoints[enemy.WayPoints.Count-2]);
        }
    }
}
