using System.Collections.Generic;
using System.Linq;
using Enemy;
using other;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// A damager whose Damageables are what its check range collider touches: the Check2DRange on
    /// the transform it is given, else on its owner's child "Check2DRange" (made, with a circle of
    /// the attack range, when the owner has none). What comes in is taken when it is a damageable
    /// of the attacked side (onBeTaunt hears of it); what leaves is dropped.
    /// </summary>
    public class ColliderAttackEnemyDamager : Damager
    {
        protected Check2DRange check2DRange;

        private bool canFindTarget = true;

        /// <summary>
        /// Heard with each damageable the range takes in.
        /// </summary>
        public BaseDamagerEvent onBeTaunt;

        public ColliderAttackEnemyDamager(IDamager damager, ASGo go) : this(damager, go, null)
        {
        }

        public ColliderAttackEnemyDamager(IDamager damager, ASGo go, Transform checkTransform) : base(damager, go)
        {
            if (checkTransform == null)
            {
                checkTransform = go.transform.Find("Check2DRange");
            }
            if (checkTransform == null)
            {
                var rangeObj = new GameObject("Check2DRange");
                checkTransform = rangeObj.transform;
                checkTransform.SetParent(go.transform, false);
            }
            check2DRange = checkTransform.GetComponent<Check2DRange>();
            if (check2DRange == null)
            {
                check2DRange = checkTransform.gameObject.AddComponent<Check2DRange>();
            }
            check2DRange.Init(normalCauseDamager.FinalAtkRange, OnRangeEnter, OnRangeEnter, OnRangeExit);
            normalCauseDamager.AtkRange.valueChange.AddListener(() =>
                check2DRange.SetRange(normalCauseDamager.FinalAtkRange));
        }

        /// <summary>
        /// Something to attack is left once the damageables that can no longer be attacked are
        /// dropped.
        /// </summary>
        public override bool isAttackEnemy
        {
            get
            {
                UpdateDamageables();
                return damageables.Count > 0;
            }
        }

        /// <summary>
        /// With false the range takes nothing in and forgets what it held, so the damager hits only
        /// what it is pointed at.
        /// </summary>
        public void CanFindTarget(bool canFind)
        {
            canFindTarget = canFind;
            if (!canFind)
            {
                Clear();
            }
        }

        /// <summary>
        /// A normal attack on every damageable in the range (MaxTargetNum at most when set), in
        /// attack order.
        /// </summary>
        public void CauseDamage()
        {
            SortEnemy();
            var targets = new List<Damageable>(damageables);
            int max = normalCauseDamager.Parameter.MaxTargetNum;
            for (int i = 0; i < targets.Count && (max <= 0 || i < max); i++)
            {
                NormalCauseDamage(targets[i]);
            }
        }

        /// <summary>
        /// Keeps the damageables in the range that can still be attacked.
        /// </summary>
        protected override void UpdateDamageables()
        {
            damageables.RemoveAll(damageable => !IsTargetValid(damageable));
        }

        /// <summary>
        /// Enemies nearest to the end of their path first, then the others nearest to the owner.
        /// </summary>
        protected override void SortDamageables()
        {
            SortByDis(damageables, go.RealPos);
            SortEnemiesByDisToEnd(damageables);
        }

        private void OnRangeEnter(Collider2D col)
        {
            if (!enable || !canFindTarget || !CauseDamager.IsTargetTag(col, normalCauseDamager.TagType))
            {
                return;
            }
            var damageable = CauseDamager.GetDamageable(col);
            if (damageable == null || damageable.go == go || damageables.Contains(damageable) || !IsTargetValid(damageable))
            {
                return;
            }
            damageables.Add(damageable);
            onBeTaunt?.Invoke(damageable);
        }

        private void OnRangeExit(Collider2D col)
        {
            var damageable = CauseDamager.GetDamageable(col);
            if (damageable != null)
            {
                damageables.Remove(damageable);
            }
        }

        /// <summary>
        /// Enemies first, the one with the least path left to walk first; the rest keep their order
        /// after them.
        /// </summary>
        public static void SortEnemiesByDisToEnd(List<Damageable> enemies)
        {
            var sorted = enemies.OrderBy(damageable =>
                damageable.go is BaseEnemy enemy ? DisToEnd(enemy) : float.MaxValue).ToList();
            enemies.Clear();
            enemies.AddRange(sorted);
        }

        /// <summary>
        /// The length of path still to walk: to the next path point, then along the rest. An enemy
        /// with no path counts as farthest.
        /// </summary>
        private static float DisToEnd(BaseEnemy enemy)
        {
            var points = enemy.WayPoints;
            if (points == null || points.Count == 0)
            {
                return float.MaxValue - 1;
            }
            int index = Mathf.Clamp(enemy.nextIndex, 0, points.Count - 1);
            float distance = Vector2.Distance(enemy.RealPos, points[index]);
            for (int i = index; i < points.Count - 1; i++)
            {
                distance += Vector2.Distance(points[i], points[i + 1]);
            }
            return distance;
        }
    }
}
