/*
 * Links a BaseEnemy to its BoneEnemyDamageable, with BoneInit and BoneBreak hooks.
 */
using UnityEngine;
using plug;
namespace Enemy
{
    public interface IBoneEnemy
    {
        BaseEnemy enemy { get; }
        BoneEnemyDamageable boneEnemyDamageable { get; set; }
        void BoneInit();
        void BoneBreak();
    }
}
