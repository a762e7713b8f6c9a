using System.Collections.Generic;
using Enemy;
using game;
using game.Other;
using other;
using UnityEngine;
using UnityEngine.Events;

namespace plug
{
    /// <summary>
    /// The attacking part of a scene object: it keeps the damageables it may attack
    /// (Damageables), picks a target among them, times its attacks (an attack animation starting
    /// calls EnterAttackState, which starts the AtkInterval cooldown) and deals damage through a
    /// CauseDamager, its normal one or a skill's.
    /// A hit: the cause's hit rate is rolled (a miss deals nothing), then its critical rate
    /// (criticalDamage percent of the damage), then the target's defence takes its percentage
    /// (magic defence for magic causes, none while the cause ignores defence), then the target's
    /// block; a floating target is hit only by causes that attack floating ones.
    /// This base searches around its owner for its targets each time it is asked.
    /// </summary>
    public class Damager : AbstractComponent
    {
        public IDamager iDamager { get; }

        /// <summary>
        /// The cause of the normal attack, made from the IDamager's parameter.
        /// </summary>
        public CauseDamager normalCauseDamager { get; protected set; }

        /// <summary>
        /// Heard with each damageable one of this damager's hits kills.
        /// </summary>
        public UnityEvent<Damageable> OnKillDamageable { get; } = new UnityEvent<Damageable>();

        protected readonly List<Damageable> damageables = new List<Damageable>();

        /// <summary>
        /// The damageables the damager may attack now, as found by the last check (isAttackEnemy,
        /// CanPlayAtkAnim, SortEnemy, EnterAttackState).
        /// </summary>
        public List<Damageable> Damageables => damageables;

        /// <summary>
        /// The damageable attacked, chosen by SortEnemy.
        /// </summary>
        public Damageable target { get; protected set; }

        protected Vector3 _targetAttackPos;

        /// <summary>
        /// The centre of the target (AttackTarget) while there is one; with nothing to attack,
        /// where the last one was.
        /// </summary>
        public Vector3 targetAttackPos
        {
            get
            {
                var attackTarget = AttackTarget;
                if (attackTarget != null)
                {
                    _targetAttackPos = attackTarget.go.CenterPos;
                }
                return _targetAttackPos;
            }
        }

        /// <summary>
        /// The target when it is an enemy.
        /// </summary>
        public BaseEnemy targetEnemy => target?.go as BaseEnemy;

        /// <summary>
        /// The target while it can still be attacked, else the first damageable left (which then
        /// becomes the target), else null.
        /// </summary>
        public Damageable AttackTarget
        {
            get
            {
                if (!IsTargetValid(target))
                {
                    SortEnemy();
                }
                return target;
            }
        }

        protected bool enable = true;

        private float atkCdEndTime = -1;

        /// <summary>
        /// True from the start of an attack until AtkInterval seconds have passed.
        /// </summary>
        public bool isAtkCd => Time.time < atkCdEndTime;

        /// <summary>
        /// A disabled damager, a disabled owner or an owner held by a stun, freeze or the like
        /// cannot attack.
        /// </summary>
        public virtual bool CantAtk
        {
            get
            {
                if (!enable)
                {
                    return true;
                }
                if (go is BaseCharacter character)
                {
                    return character.disableCharacter || character.StatusContainer.CantAttack;
                }
                return false;
            }
        }

        /// <summary>
        /// Whether there is anything to attack; checking refreshes Damageables.
        /// </summary>
        public virtual bool isAttackEnemy
        {
            get
            {
                UpdateDamageables();
                return damageables.Count > 0;
            }
        }

        /// <summary>
        /// Whether an attack animation may start now: something to attack, off cooldown, able.
        /// </summary>
        public virtual bool CanPlayAtkAnim => !CantAtk && !isAtkCd && isAttackEnemy;

        public Damager(IDamager iDamager, ASGo go) : base(go)
        {
            this.iDamager = iDamager;
            normalCauseDamager = new CauseDamager(iDamager.DamagerParameter);
        }

        #region 状态

        /// <summary>
        /// A disabled damager finds nothing, starts no attack and deals no damage.
        /// </summary>
        public void Enable(bool enable)
        {
            this.enable = enable;
            if (!enable)
            {
                Clear();
            }
        }

        /// <summary>
        /// Called when the attack animation starts: takes the target and starts the cooldown.
        /// </summary>
        public virtual void EnterAttackState()
        {
            SortEnemy();
            atkCdEndTime = Time.time + normalCauseDamager.Parameter.AtkInterval;
        }

        /// <summary>
        /// Forgets the damageables and the target.
        /// </summary>
        public virtual void Clear()
        {
            damageables.Clear();
            target = null;
        }

        public override void OnPopGo()
        {
            Clear();
            atkCdEndTime = -1;
        }

        public override void OnPushGo()
        {
            Clear();
            atkCdEndTime = -1;
        }

        #endregion

        #region 目标

        /// <summary>
        /// Refreshes Damageables, puts them in attack order and takes the first as the target.
        /// </summary>
        public virtual void SortEnemy()
        {
            UpdateDamageables();
            SortDamageables();
            target = damageables.Count > 0 ? damageables[0] : null;
            if (target != null)
            {
                _targetAttackPos = target.go.CenterPos;
            }
        }

        /// <summary>
        /// Nearest to the owner first.
        /// </summary>
        protected virtual void SortDamageables()
        {
            SortByDis(damageables, go.RealPos);
        }

        /// <summary>
        /// Here: everything the normal cause may hit within its range of the owner.
        /// </summary>
        protected virtual void UpdateDamageables()
        {
            damageables.Clear();
            if (!enable)
            {
                return;
            }
            damageables.AddRange(normalCauseDamager.FindAttackTargets(go.RealPos));
        }

        protected bool IsTargetValid(Damageable damageable)
        {
            return damageable != null && damageable.CheckAttackable(normalCauseDamager.Parameter);
        }

        /// <summary>
        /// The T components of the colliders of the attacked side (the normal cause's TagType) on
        /// the Damageable layer within the box of size at center.
        /// </summary>
        public List<T> FindBoxAllCollider<T>(Vector3 center, Vector2 size)
        {
            string tag = normalCauseDamager.TagType == TagType.All ? null : normalCauseDamager.TagType.ToString();
            return VectorThing.FindBoxAllCollider<T>(center, size, 0, StaticValue.Layer_Damageable, tag);
        }

        /// <summary>
        /// Nearest to pos first.
        /// </summary>
        public static void SortByDis(List<Damageable> damageables, Vector3 pos)
        {
            damageables.Sort((a, b) =>
                Vector2.Distance(a.go.RealPos, pos).CompareTo(Vector2.Distance(b.go.RealPos, pos)));
        }

        #endregion

        #region 伤害

        /// <summary>
        /// A normal attack on damageable.
        /// </summary>
        public void NormalCauseDamage(Damageable damageable)
        {
            CauseDamage(normalCauseDamager, damageable);
        }

        /// <summary>
        /// A hit of cause on damageable with a damage rolled from the cause's attack.
        /// </summary>
        public void CauseDamage(CauseDamager cause, Damageable damageable)
        {
            if (!CanHit(damageable))
            {
                return;
            }
            OnTakeDamage(cause, damageable);
        }

        /// <summary>
        /// A hit of cause on damageable with the damage given instead of a rolled one.
        /// </summary>
        public void CauseDamage(CauseDamager cause, Damageable damageable, int damage)
        {
            if (!CanHit(damageable))
            {
                return;
            }
            DealDamage(cause, damageable, damage);
        }

        /// <summary>
        /// A normal hit of the given damage on damageable.
        /// </summary>
        public void RealCauseDamage(Damageable damageable, int damage)
        {
            CauseDamage(normalCauseDamager, damageable, damage);
        }

        /// <summary>
        /// Hits every damageable cause finds within its own range of pos (MaxTargetNum at most
        /// when set).
        /// </summary>
        public void SkillCauseRangeDamage(CauseDamager cause, Vector3 pos)
        {
            RangeDamage(cause, cause.FindAttackTargets(pos));
        }

        /// <summary>
        /// Hits every damageable cause finds within range of pos (MaxTargetNum at most when set).
        /// </summary>
        public void CauseRangeDamage(CauseDamager cause, float range, Vector3 pos)
        {
            RangeDamage(cause, cause.FindAttackTargets(pos, range));
        }

        private void RangeDamage(CauseDamager cause, List<Damageable> targets)
        {
            int max = cause.Parameter.MaxTargetNum;
            for (int i = 0; i < targets.Count && (max <= 0 || i < max); i++)
            {
                CauseDamage(cause, targets[i]);
            }
        }

        /// <summary>
        /// Where subclasses change a hit before it lands (for instance the cause's attack rate
        /// for this one hit); here the damage is rolled from the cause and dealt.
        /// </summary>
        protected virtual void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            DealDamage(cause, damageable, cause.GetDamage);
        }

        private bool CanHit(Damageable damageable)
        {
            return enable && damageable != null && damageable.isAlive;
        }

        private void DealDamage(CauseDamager cause, Damageable damageable, int damage)
        {
            if (!cause.CheckHit())
            {
                cause.lastHitIsCritical = false;
                cause.lastHitRealDamage = 0;
                return;
            }
            cause.lastHitIsCritical = cause.CheckCritical();
            if (cause.lastHitIsCritical)
            {
                damage = cause.GetCriticalDamage(damage);
            }
            damageable.TakeDamage(this, cause, damage);
            cause.OnDamage(damageable);
            if (!damageable.isAlive)
            {
                OnKillDamageable.Invoke(damageable);
            }
        }

        #endregion
    }
}
