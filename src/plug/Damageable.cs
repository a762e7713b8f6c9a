using item;
using other;
using ui;
using UnityEngine;
using UnityEngine.Events;

namespace plug
{
    /// <summary>
    /// The part of a scene object that takes damage: its hit points and defences (the base
    /// DamageableHandle), the hp bar, and the rules of a hit. A hit on a disabled, invulnerable or
    /// dead damageable does nothing; otherwise the cause's damage loses the defence percentage
    /// (magic defence for magic, none when the cause ignores defence), then the block rate's share,
    /// and the rest comes off the current handle. At 0 hp it dies, unless undying rage keeps it
    /// at 1: the before-die listeners hear it, then its owner's OnDie.
    /// </summary>
    public class Damageable : AbstractComponent
    {
        public IDamageable iDamageable { get; }

        public DamageableHandle BaseDamageableHandle { get; protected set; }

        /// <summary>
        /// The handle hits go to; the base handle here.
        /// </summary>
        public virtual DamageableHandle CurDamageableHandle => BaseDamageableHandle;

        public WorldHpBar worldHpBar => BaseDamageableHandle.worldHpBar;

        public int CurHp => BaseDamageableHandle.CurHp;

        public int MaxHp => BaseDamageableHandle.MaxHp;

        public float HpRate => BaseDamageableHandle.HpRate;

        public bool isMaxHp => BaseDamageableHandle.isMaxHp;

        public bool isAlive => BaseDamageableHandle.isAlive;

        public buff.EventExtraInt pDef => BaseDamageableHandle.pDef;

        public buff.EventExtraInt mDef => BaseDamageableHandle.mDef;

        public int FinalPDef => CurDamageableHandle.FinalPDef;

        public int FinalMDef => CurDamageableHandle.FinalMDef;

        /// <summary>
        /// Floating (flying): only damagers that attack floating ones find and hit it.
        /// </summary>
        public bool isFloat { get; protected set; }

        /// <summary>
        /// A disabled damageable is neither found nor hurt.
        /// </summary>
        public bool EnableDamageable { get; private set; } = true;

        /// <summary>
        /// An invulnerable damageable is found but takes no damage.
        /// </summary>
        public bool isInvulnerability { get; private set; }

        /// <summary>
        /// Share of each hit blocked, 0 to 1.
        /// </summary>
        public float blockRate { get; private set; }

        /// <summary>
        /// While set, hits leave at least 1 hp.
        /// </summary>
        public bool isUndyingRage { get; private set; }

        private UnityAction<Damageable> beforeDie;
        private UnityAction<Damager, CauseDamager, Damageable> onTakeDamage;

        public Damageable(IDamageable iDamageable, ASGo go) : base(go)
        {
            this.iDamageable = iDamageable;
            BaseDamageableHandle = new DamageableHandle(this, go.GetComponentInChildren<WorldHpBar>(true));
            ResetParameter();
        }

        /// <summary>
        /// Back to the owner's parameter: full hp, its defences, its floating.
        /// </summary>
        public virtual void ResetParameter()
        {
            var parameter = iDamageable.DamageableParameter;
            isFloat = parameter.IsFloat;
            BaseDamageableHandle.Init(parameter.Hp, parameter.PDef, parameter.MDef);
        }

        public override void OnPopGo()
        {
            EnableDamageable = true;
            isInvulnerability = false;
            blockRate = 0;
            isUndyingRage = false;
            ResetParameter();
        }

        #region 状态

        public void Enable(bool enable = true)
        {
            EnableDamageable = enable;
        }

        public void SetInvulnerability(bool isInvulnerability)
        {
            this.isInvulnerability = isInvulnerability;
        }

        /// <summary>
        /// Adds rate to the block rate; a negative rate takes it back.
        /// </summary>
        public void SetBlockRate(float rate)
        {
            blockRate += rate;
        }

        public void SetUndyingRage(bool isUndyingRage)
        {
            this.isUndyingRage = isUndyingRage;
        }

        /// <summary>
        /// Whether a damager with this parameter may find and hit it: alive, enabled, in the
        /// scene, and not floating unless the damager attacks floating ones.
        /// </summary>
        public virtual bool CheckAttackable(DamagerParameter parameter)
        {
            return isAlive && EnableDamageable && go.IsActive && (!isFloat || parameter.IsAtkFloat);
        }

        #endregion

        #region 伤害

        /// <summary>
        /// A hit of damage from cause, dealt by damager; returns the hp it took.
        /// </summary>
        public virtual int TakeDamage(Damager damager, CauseDamager cause, int damage)
        {
            if (!isAlive || !EnableDamageable || isInvulnerability)
            {
                cause.lastHitRealDamage = 0;
                return 0;
            }

            var handle = CurDamageableHandle;
            int def = cause.isIgnoreDef ? 0 : (cause.isMagicAttack ? handle.FinalMDef : handle.FinalPDef);
            int realDamage = DefThing.GetDamage(damage, def, cause.isMagicAttack);
            cause.lastHitRealDamage = realDamage;
            int takenDamage = realDamage - (int)(realDamage * Mathf.Clamp01(blockRate));
            ReduceHp(handle, takenDamage);

            iDamageable?.AfterTakeDamage(this);
            onTakeDamage?.Invoke(damager, cause, this);

            if (isAlive && BaseDamageableHandle.CurHp <= 0)
            {
                Die();
            }
            return takenDamage;
        }

        /// <summary>
        /// Takes damage off handle; undying rage keeps 1 hp.
        /// </summary>
        protected virtual void ReduceHp(DamageableHandle handle, int damage)
        {
            int hp = handle.CurHp - damage;
            if (isUndyingRage && hp < 1)
            {
                hp = 1;
            }
            handle.SetHp(hp);
        }

        /// <summary>
        /// Dies at once, whatever its hp, undying rage or invulnerability.
        /// </summary>
        public void ImiDie()
        {
            if (!isAlive)
            {
                return;
            }
            Die();
        }

        protected virtual void Die()
        {
            if (!isAlive)
            {
                return;
            }
            beforeDie?.Invoke(this);
            BaseDamageableHandle.Dead();
            iDamageable?.OnDie();
        }

        #endregion

        #region 生命

        /// <summary>
        /// Heals up to the maximum hp; the dead are not healed.
        /// </summary>
        public void GainHealth(int hp)
        {
            if (!isAlive)
            {
                return;
            }
            BaseDamageableHandle.SetHp(BaseDamageableHandle.CurHp + hp);
        }

        /// <summary>
        /// Heals and plays the heal effect on the body.
        /// </summary>
        public void GainHealthWithFx(int hp)
        {
            if (!isAlive)
            {
                return;
            }
            GainHealth(hp);
            FxPlayer.PlayFx("Fx_Heal", go.CenterPos);
        }

        public void AddMaxHp(int hp)
        {
            BaseDamageableHandle.AddMaxHp(hp);
        }

        #endregion

        #region 事件

        public void AddBeforeDieEvent(UnityAction<Damageable> action)
        {
            beforeDie += action;
        }

        public void RemoveBeforeDieEvent(UnityAction<Damageable> action)
        {
            beforeDie -= action;
        }

        /// <summary>
        /// Heard after each hit that lands, with the damager, the cause and this damageable.
        /// </summary>
        public void AddOnTakeDamageEvent(UnityAction<Damager, CauseDamager, Damageable> action)
        {
            onTakeDamage += action;
        }

        public void RemoveOnTakeDamageEvent(UnityAction<Damager, CauseDamager, Damageable> action)
        {
            onTakeDamage -= action;
        }

        /// <summary>
        /// Heard after each change of hp, with the handle that changed.
        /// </summary>
        public virtual void AddUpdateHpBarEvent(UnityAction<DamageableHandle> action)
        {
            BaseDamageableHandle.onHpUpdate += action;
        }

        public virtual void RemoveUpdateHpBarEvent(UnityAction<DamageableHandle> action)
        {
            BaseDamageableHandle.onHpUpdate -= action;
        }

        #endregion
    }
}
