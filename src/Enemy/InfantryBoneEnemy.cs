/*
 * Infantry base for enemies with a breakable bone layer. The animator and damageable are built
 * bone-aware and seeded with hadBone, BoneInit runs on every OnPopObj, and BoneBreak restores the
 * bone bar's base colour and enters Bone_Break.
 */
using plug;
using UnityEngine;

namespace Enemy
{
    public class InfantryBoneEnemy : InfantryEnemy, IBoneEnemy
    {
        [SerializeField]
        protected bool hadBone;

        public BaseEnemy enemy => this;
        public BoneEnemyDamageable boneEnemyDamageable { get; set; }

        protected override void SetAnimator()
        {
            BoneEnemyAnimController animator = new BoneEnemyAnimController(this);
            this.animator = animator;
            // hadBone is read when the animator is created, so it must be set before SetAnimator
            // and SetEnemyDamageable run.
            animator.BoneInit(hadBone);
        }

        protected override void SetEnemyDamageable()
        {
            boneEnemyDamageable = new BoneEnemyDamageable(this);
            enemyDamageable = boneEnemyDamageable;
            boneEnemyDamageable.BoneInit(hadBone);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            BoneInit();
        }

        public virtual void BoneInit()
        {

        }

        public virtual void BoneBreak()
        {
            (boneEnemyDamageable.boneHandle.worldHpBar as ui.BoneEnemyBoneHpBar)?.BaseBarColor();
            enemyState = EnemyState.Bone_Break;
        }
    }
}
