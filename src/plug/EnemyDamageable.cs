using System.Collections.Generic;
using Enemy;
using other;
using soldier;
using UnityEngine;

namespace plug
{
    /// <summary>
    /// An enemy's damageable. It also keeps the soldiers that hold (taunt) the enemy: the first of
    /// them still alive is its tauntSoldier, which blocks it and which it fights; when that one
    /// lets go or dies the next takes over, and with none left the enemy walks on.
    /// </summary>
    public class EnemyDamageable : Damageable
    {
        public BaseEnemy enemy { get; }

        private readonly List<BaseSoldier> tauntSoldiers = new List<BaseSoldier>();

        /// <summary>
        /// Distance between a fighting soldier and the enemy's position, by the enemy's body size
        /// (S, M, L, XL).
        /// </summary>
        private static readonly float[] fightDistance = { 0.6f, 0.8f, 1.1f, 1.5f };

        public EnemyDamageable(BaseEnemy enemy) : base(enemy, enemy)
        {
            this.enemy = enemy;
        }

        /// <summary>
        /// The soldier that blocks the enemy, or null.
        /// </summary>
        public BaseSoldier tauntSoldier
        {
            get
            {
                tauntSoldiers.RemoveAll(soldier => soldier == null || !soldier.IsActive || !soldier.soldierDamageable.isAlive);
                return tauntSoldiers.Count > 0 ? tauntSoldiers[0] : null;
            }
        }

        public bool isTaunt => tauntSoldier != null;

        /// <summary>
        /// Held by a soldier, so it stops and fights it; an enemy that has turned unstoppable (a boss's
        /// roll) is held no more.
        /// </summary>
        public virtual bool isBlocking => isTaunt && CanBeTaunt;

        /// <summary>
        /// Whether a soldier may take it by itself: not floating and not unstoppable.
        /// </summary>
        public bool CanBeTaunt => !isFloat && !enemy.StatusContainer.HadState(StateType.Unstoppable);

        /// <summary>
        /// soldier holds the enemy; the first holder blocks it.
        /// </summary>
        public void Taunt(BaseSoldier soldier)
        {
            if (!tauntSoldiers.Contains(soldier))
            {
                tauntSoldiers.Add(soldier);
            }
        }

        public void RemoveTaunt(BaseSoldier soldier)
        {
            tauntSoldiers.Remove(soldier);
        }

        /// <summary>
        /// Where soldierDamageable's soldier stands to fight the enemy: beside it on the soldier's
        /// side, at the distance of the enemy's body size.
        /// </summary>
        public Vector3 GetMeleeFightPos(SoldierDamageable soldierDamageable)
        {
            return GetFightPos(soldierDamageable);
        }

        public Vector3 GetFightPos(SoldierDamageable soldierDamageable)
        {
            Vector3 enemyPos = enemy.RealPos;
            float side = soldierDamageable.go.RealPos.x >= enemyPos.x ? 1 : -1;
            float distance = fightDistance[1];
            if (enemy.bodySize != null)
            {
                distance = fightDistance[(int)enemy.bodySize.shadowSize];
            }
            return enemyPos + new Vector3(side * distance, 0, 0);
        }

        /// <summary>
        /// Takes on another enemy's numbers: its parameter's defences and floating, its maximum
        /// and current hp.
        /// </summary>
        public void ResetParameter(BaseEnemy other)
        {
            var parameter = other.DamageableParameter;
            isFloat = parameter.IsFloat;
            BaseDamageableHandle.Init(other.enemyDamageable.MaxHp, parameter.PDef, parameter.MDef);
            BaseDamageableHandle.SetHp(other.enemyDamageable.CurHp);
        }

        public override void OnPopGo()
        {
            tauntSoldiers.Clear();
            base.OnPopGo();
        }

        public override void OnPushGo()
        {
            tauntSoldiers.Clear();
        }
    }
}
