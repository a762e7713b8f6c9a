/*
 * Challenge variant of level 1-2 that turns on the magic attack buff of each enemy's normal
 * damager as it spawns. The listener is added in HideUi, which Start calls, and removed in
 * OnMonoDestroy.
 */
using buff;
using data;
using Enemy;
using game.manager;
using timeline;
using UnityEngine;
using UnityEngine.Events;

public class Level_1_2_Challenge_Spawn : GameShowController
{
    protected override void HideUi()
    {
        EnemyManager.Instance.onEnemySpawn.AddListener(EnemySpawn);
        base.HideUi();
    }

    protected override void OnMonoDestroy()
    {
        EnemyManager.Instance.onEnemySpawn.RemoveListener(EnemySpawn);
        base.OnMonoDestroy();
    }
    
    private void EnemySpawn(BaseEnemy enemy)
    {
        if (enemy == null)
        {
            return;
        }
        enemy.enemyDamager.normalCauseDamager.MagicAttackBuff(true);
    }
}
