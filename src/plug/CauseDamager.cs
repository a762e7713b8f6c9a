using System.Collections.Generic;
using buff;
using Enemy;
using game.Other;
using other;
using UnityEngine;
using UnityEngine.Events;

namespace plug
{
    /// <summary>
    /// One way of dealing damage (a damager's normal attack, a skill, a buff, a bullet): its
    /// parameter, the attack with its extra value and rate, the hit rate and range, the target
    /// search, and what the last hit did. A Damager deals the damage it describes.
    /// </summary>
    public class CauseDamager
    {
        public DamagerParameter Parameter { get; private set; }

        /// <summary>
        /// Extra value and rate on the attack: MinAtk and MaxAtk are the parameter's numbers
        /// through Atk (value + ExtraValue) * (1 + ExtraRate).
        /// </summary>
        public EventExtraInt Atk { get; private set; }

        /// <summary>
        /// Chance to hit in percent, 100 at first; blinding lowers it through its extra value.
        /// </summary>
        public EventExtraFloat HitRate { get; private set; }

        /// <summary>
        /// The search radius, from the parameter's AtkRange when the cause is made.
        /// </summary>
        public EventExtraFloat AtkRange { get; private set; }

        public float FinalAtkRange => AtkRange.FinalValue;

        public int MinAtk => Atk.GetFinalValue(Parameter.MinAtk);

        public int MaxAtk => Atk.GetFinalValue(Parameter.MaxAtk);

        /// <summary>
        /// One roll of the damage, a whole number from MinAtk to MaxAtk.
        /// </summary>
        public int GetDamage => Random.Range(MinAtk, MaxAtk + 1);

        private bool magicAttackBuff;

        /// <summary>
        /// Magic by the parameter, or made magic by MagicAttackBuff.
        /// </summary>
        public bool isMagicAttack => Parameter.IsMagic || magicAttackBuff;

        /// <summary>
        /// While set, hits through this cause ignore the target's defence.
        /// </summary>
        public bool isIgnoreDef;

        /// <summary>
        /// Whether the last hit through this cause was critical.
        /// </summary>
        public bool lastHitIsCritical { get; set; }

        /// <summary>
        /// The damage of the last hit after defence, before the target's block; 0 for a miss.
        /// </summary>
        public int lastHitRealDamage { get; set; }

        public TagType TagType => Parameter.TagType;

        private UnityAction<Damageable> onDamage;

        public CauseDamager(DamagerParameter parameter)
        {
            Parameter = parameter;
            Atk = new EventExtraInt(parameter.MinAtk);
            HitRate = new EventExtraFloat(100);
            AtkRange = new EventExtraFloat(parameter.AtkRange);
        }

        public void MagicAttackBuff(bool isMagic)
        {
            magicAttackBuff = isMagic;
        }

        /// <summary>
        /// Listeners hear of every damageable a hit through this cause lands on.
        /// </summary>
        public void AddOnDamageEvent(UnityAction<Damageable> action)
        {
            onDamage += action;
        }

        public void OnDamage(Damageable damageable)
        {
            onDamage?.Invoke(damageable);
        }

        /// <summary>
        /// Rolls the hit rate: a final hit rate of 70 hits seven times in ten.
        /// </summary>
        public bool CheckHit()
        {
            return Random.Range(0f, 100f) < HitRate.FinalValue;
        }

        /// <summary>
        /// Rolls the critical rate; a rate of 0 never crits.
        /// </summary>
        public bool CheckCritical()
        {
            return Parameter.criticalRate > 0 && Random.Range(0f, 100f) < Parameter.criticalRate;
        }

        /// <summary>
        /// The damage of a critical hit: criticalDamage percent of damage, 300 percent of 50 is
        /// 150.
        /// </summary>
        public int GetCriticalDamage(int damage)
        {
            return damage.AfterPercent(Parameter.criticalDamage);
        }

        #region 寻找目标

        /// <summary>
        /// Every damageable within the final attack range of pos that this cause may hit, nearest
        /// first.
        /// </summary>
        public List<Damageable> FindAttackTargets(Vector3 pos)
        {
            return FindAttackTargets(pos, FinalAtkRange);
        }

        /// <summary>
        /// Every damageable within range of pos that this cause may hit: a collider on the
        /// Damageable layer with the tag of the cause's TagType (any tag for All), alive, enabled
        /// and, when floating, only for a cause that attacks floating ones. Nearest first.
        /// </summary>
        public List<Damageable> FindAttackTargets(Vector3 pos, float range)
        {
            var list = new List<Damageable>();
            foreach (var collider in Physics2D.OverlapCircleAll(pos, range, StaticValue.Layer_Damageable))
            {
                if (!IsTargetTag(collider, TagType))
                {
                    continue;
                }
                var damageable = GetDamageable(collider);
                if (damageable == null || list.Contains(damageable) || !damageable.CheckAttackable(Parameter))
                {
                    continue;
                }
                list.Add(damageable);
            }
            Damager.SortByDis(list, pos);
            return list;
        }

        /// <summary>
        /// The enemies among FindAttackTargets(pos), nearest first.
        /// </summary>
        public List<BaseEnemy> FindEnemyTargets(Vector3 pos)
        {
            return FindEnemyTargets(pos, FinalAtkRange);
        }

        public List<BaseEnemy> FindEnemyTargets(Vector3 pos, float range)
        {
            var list = new List<BaseEnemy>();
            foreach (var damageable in FindAttackTargets(pos, range))
            {
                if (damageable.go is BaseEnemy enemy)
                {
                    list.Add(enemy);
                }
            }
            return list;
        }

        /// <summary>
        /// The T in the parents of the Damageable-layer colliders within range of pos that carry
        /// tag (any tag when null), each once.
        /// </summary>
        public static List<T> FindInTargetsParent<T>(Vector3 pos, float range, string tag)
        {
            var list = new List<T>();
            foreach (var collider in Physics2D.OverlapCircleAll(pos, range, StaticValue.Layer_Damageable))
            {
                if (tag != null && !collider.CompareTag(tag))
                {
                    continue;
                }
                T target = collider.GetComponentInParent<T>();
                if (target != null && !list.Contains(target))
                {
                    list.Add(target);
                }
            }
            return list;
        }

        /// <summary>
        /// The Damageable of the ASGo the collider belongs to, or null.
        /// </summary>
        public static Damageable GetDamageable(Collider2D collider)
        {
            var go = collider.GetComponentInParent<ASGo>();
            return go == null ? null : go.GetAbComponent<Damageable>();
        }

        /// <summary>
        /// A collider of the side tagType names: on the Damageable layer with that tag, or any tag
        /// for All.
        /// </summary>
        public static bool IsTargetTag(Collider2D collider, TagType tagType)
        {
            if ((StaticValue.Layer_Damageable & (1 << collider.gameObject.layer)) == 0)
            {
                return false;
            }
            return tagType == TagType.All || collider.CompareTag(tagType.ToString());
        }

        #endregion
    }
}
