/*
 * Makes enemies on one path untouchable while they are inside a 2D trigger area. Entering strips
 * buffs, blocks control effects and damage, hides the world HP bar and lets the sprites draw
 * outside sprite masks; leaving undoes the protection and the mask change. Check2DRange reports
 * entries and exits through the two callbacks registered in Awake.
 */
using Enemy;
using UnityEngine;

namespace other
{
    public class Level_5_3_Bridge : MonoBehaviour
    {
        [SerializeField] int bridgePath;

        [SerializeField] plug.Check2DRange bridge;

        private void Awake()
        {
            bridge.Init(1, EnemyEnter, EnemyExit);
        }

        private void EnemyEnter(Collider2D col)
        {
            // Finds the ASGo on the collider or its parents. Anything that is not a BaseEnemy, or
            // whose PathID differs from the bridge path (bridgePath 2 needs "Path_2"), is ignored.
            if (col.gameObject.GetComponentInParent<ASGo>() is BaseEnemy enemy)
            {
                if (!enemy.PathID.Equals($"Path_{bridgePath}")) { return; }
                enemy.buffable.ClearAllBuff();
                enemy.StatusContainer.SetImmunityControl(true);
                enemy.enemyDamageable.SetInvulnerability(true);
                enemy.enemyDamageable.Enable(false);
                enemy.enemyDamageable.BaseDamageableHandle.worldHpBar.HideHpBar();
                SetSpShowOutMask(enemy.transform, true);
            }
        }

        private void EnemyExit(Collider2D col)
        {
            if (col.gameObject.GetComponentInParent<ASGo>() is BaseEnemy enemy)
            {
                if (!enemy.PathID.Equals($"Path_{bridgePath}") ) { return; }
                // Buffs are cleared again on exit before damage is re-enabled.
                enemy.buffable.ClearAllBuff();
                enemy.enemyDamageable.Enable(true);
                enemy.StatusContainer.SetImmunityControl(false);
                enemy.enemyDamageable.SetInvulnerability(false);
                SetSpShowOutMask(enemy.transform, false);
            }
        }

        private SpriteRenderer[] GetEnemySp(Transform target)
        {
            return target.GetComponentsInChildren<SpriteRenderer>();
        }

        private void SetSpShowOutMask(Transform target, bool hide)
        {
            foreach (var item in GetEnemySp(target))
            {
                item.maskInteraction = hide ? SpriteMaskInteraction.VisibleOutsideMask : SpriteMaskInteraction.None;
            }
        }
    }
}
