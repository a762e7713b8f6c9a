using Enemy;
using ui;

namespace plug
{
    /// <summary>
    /// The damageable of a bone enemy. An enemy made with a bone (hadBone) starts each life with
    /// it: a second handle (boneHandle) with the enemy's own hp and defences, in front of its
    /// body. While the bone stands every hit goes to it, and a hit that empties it breaks it (what
    /// is left of that hit is lost); DestoryBone breaks it at once. Breaking it turns the hp bar
    /// over to the enemy's hp and tells the enemy (BoneBreak). The bar shows the bone in its bone
    /// colour while it stands.
    /// </summary>
    public class BoneEnemyDamageable : EnemyDamageable
    {
        public DamageableHandle boneHandle { get; }

        private readonly IBoneEnemy boneEnemy;

        private bool hadBone;

        /// <summary>
        /// The bone while it stands, else the enemy's own hp.
        /// </summary>
        public override DamageableHandle CurDamageableHandle => boneHandle.isAlive ? boneHandle : BaseDamageableHandle;

        public BoneEnemyDamageable(BaseEnemy enemy) : base(enemy)
        {
            boneEnemy = (IBoneEnemy)enemy;
            boneHandle = new DamageableHandle(this, worldHpBar);
        }

        /// <summary>
        /// Whether the enemy has a bone at the start of each life.
        /// </summary>
        public void BoneInit(bool hadBone)
        {
            this.hadBone = hadBone;
            ResetBone();
        }

        public override void OnPopGo()
        {
            base.OnPopGo();
            ResetBone();
        }

        private void ResetBone()
        {
            if (hadBone)
            {
                var parameter = iDamageable.DamageableParameter;
                boneHandle.Init(parameter.Hp, parameter.PDef, parameter.MDef);
                (worldHpBar as BoneEnemyBoneHpBar)?.SetCharacter(boneHandle, true);
            }
            else
            {
                (worldHpBar as BoneEnemyBoneHpBar)?.SetCharacter(BaseDamageableHandle, false);
            }
        }

        /// <summary>
        /// Breaks the bone at once; without a bone nothing happens.
        /// </summary>
        public void DestoryBone()
        {
            if (boneHandle.isAlive)
            {
                BreakBone();
            }
        }

        protected override void ReduceHp(DamageableHandle handle, int damage)
        {
            if (handle != boneHandle)
            {
                base.ReduceHp(handle, damage);
                return;
            }
            int hp = handle.CurHp - damage;
            if (hp > 0)
            {
                handle.SetHp(hp);
                return;
            }
            BreakBone();
        }

        private void BreakBone()
        {
            boneHandle.Dead();
            if (worldHpBar != null)
            {
                worldHpBar.SetCharacter(BaseDamageableHandle);
                worldHpBar.UpdateHpBar();
            }
            boneEnemy.BoneBreak();
        }
    }
}
