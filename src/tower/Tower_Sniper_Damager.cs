/*
 * Deals tower hits that skip defense, picks the target by tower form and scales each hit through
 * cause.Atk.ExtraRate. Form 2 adds or removes a rate depending on the target's HP share, and
 * talent 2-2, when present, boosts the first hit on each enemy. attackedEnemies remembers hit
 * enemies until they die or the damager is pushed back to the pool. Archer_Tower_AnimController
 * maps generic tower states onto left or right clips by curDir.
 */
using System;
using System.Collections.Generic;
using game;
using item;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace tower
{
    public class Tower_Sniper_Damager : Tower_Damager
    {
        private Sniper_Tower sniperTower;
        private Physical_Tower_Talent_2_2 talent22;
        private List<Damageable> attackedEnemies;
        
        public Tower_Sniper_Damager(IDamager damager, Sniper_Tower go) : base(damager, go)
        {
            sniperTower = go;

            // Normal hits skip defense from construction on.
            normalCauseDamager.isIgnoreDef = true;

            // May be null; OnTakeDamage checks it before use.
            talent22 = so.SingletonSo<data.GameSetting>.Instance.physicalTowerTalentTreeData.GetTalent_2_2();
            attackedEnemies = new List<Damageable>();
        }

        /// <summary>
        /// Clears the first-hit record so a reused damager grants the bonus again.
        /// </summary>
        public override void OnPushGo()
        {
            base.OnPushGo();
            attackedEnemies.Clear();
        }

        /// <summary>
        /// Form 1 puts the lowest current HP first, form 3 the highest physical defense, and other
        /// forms use distance order. With an empty list, the previous target and aim point stay as
        /// they were.
        /// </summary>
        public override void SortEnemy()
        {
            if (sniperTower.form == 1)
            {
                SortEnemiesByCurHp(Damageables);
            }
            else if (sniperTower.form == 3)
            {
                SortEnemiesByPDef(Damageables);
            }
            else
            {
                ColliderAttackEnemyDamager.SortEnemiesByDisToEnd(Damageables);
            }

            if (Damageables.Count > 0)
            {
                target = Damageables[0];
                _targetAttackPos = target.go.CenterPos;
            }
        }

        protected override void OnTakeDamage(CauseDamager cause, Damageable damageable)
        {
            float extraRate = 0;
            // Form 2 splits on HP share. Example: with a rate of 0.5, an enemy at 400 of 1000 HP
            // gains Form_2_ExtraDamageRate and one at 600 loses it; exactly half counts as low.
            if (sniperTower.form == 2)
            {
                if (damageable.BaseDamageableHandle.CurHp <=
                    damageable.BaseDamageableHandle.MaxHp * SniperTowerTalentAttacker.Form_2_HpRate)
                {
                    extraRate += SniperTowerTalentAttacker.Form_2_ExtraDamageRate;
                }
                else
                {
                    extraRate -= SniperTowerTalentAttacker.Form_2_ExtraDamageRate;
                }
            }

            // The first-hit bonus goes to the damageable being hit the first time. It is removed
            // from the list when it dies, so the list does not keep dead foes.
            if (talent22 != null)
            {
                if (!attackedEnemies.Contains(damageable))
                {
                    extraRate += talent22.ExtraRate;
                    attackedEnemies.Add(damageable);
                    damageable.AddBeforeDieEvent(RemoveFirstAttack);
                }
            }
            
            // The combined bonus applies only during base.OnTakeDamage and is subtracted
            // afterwards, so later hits start from the unchanged rate.
            cause.Atk.ExtraRate += extraRate;
            base.OnTakeDamage(cause, damageable);
            cause.Atk.ExtraRate -= extraRate;
        }

        /// <summary>
        /// Registered on each enemy as a before-die event; it drops that enemy from
        /// attackedEnemies.
        /// </summary>
        private void RemoveFirstAttack(Damageable damageable)
        {
            if (attackedEnemies.Contains(damageable))
            {
                attackedEnemies.Remove(damageable);
            }
        }

        #region SortMethod
        /// <summary>
        /// Exchange sort in place, O(n²), ascending by CurHp, so index 0 has the least HP. Entries
        /// whose go is not a BaseEnemy are skipped in comparisons. Example: 50, 20, 30 becomes 20,
        /// 50, 30, then 20, 30, 50.
        /// </summary>
        public static void SortEnemiesByCurHp(List<Damageable> enemies)
        {
            for (int i = 0; i < enemies.Count; ++i)
            for (int j = i; j < enemies.Count; ++j)
            {
                var enemy_1 = enemies[i].go as Enemy.BaseEnemy;
                var enemy_2 = enemies[j].go as Enemy.BaseEnemy;

                if (enemy_1 == null || enemy_2 == null)
                    continue;

                if (enemy_1.enemyDamageable.CurHp > enemy_2.enemyDamageable.CurHp)
                {
                    var temp = enemies[i];
                    enemies[i] = enemies[j];
                    enemies[j] = temp;
                }
            }
        }
        
        /// <summary>
        /// Same exchange sort, but it swaps when the earlier entry has lower FinalPDef, which
        /// leaves the highest physical defense at index 0.
        /// </summary>
        public static void SortEnemiesByPDef(List<Damageable> enemies)
        {
            for (int i = 0; i < enemies.Count; ++i)
            for (int j = i; j < enemies.Count; ++j)
            {
                var enemy_1 = enemies[i].go as Enemy.BaseEnemy;
                var enemy_2 = enemies[j].go as Enemy.BaseEnemy;

                if (enemy_1 == null || enemy_2 == null)
                    continue;

                if (enemy_1.enemyDamageable.FinalPDef < enemy_2.enemyDamageable.FinalPDef)
                {
                    var temp = enemies[i];
                    enemies[i] = enemies[j];
                    enemies[j] = temp;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Maps generic tower states onto left or right clips chosen by curDir, which is 0 for left and
    /// 1 for right in each array.
    /// </summary>
    public class Archer_Tower_AnimController : DirTower_AnimController
    {
        TowerState[] attack_Hash = new TowerState[2];
        TowerState[] idle_Hash = new TowerState[2];
        TowerState[] skill_Hash = new TowerState[2];

        public Archer_Tower_AnimController(BaseTower tower) : base(tower)
        {
        }
        /// <summary>
        /// Resets the direction to 0, the left entries, and rebuilds the clip map.
        /// </summary>
        protected override void ResetAnimDic()
        {
            curDir = 0;
            idle_Hash = new TowerState[]{ TowerState.Idle_Left, TowerState.Idle_Right };
            attack_Hash = new TowerState[]{ TowerState.Attack_Left, TowerState.Attack_Right };
            skill_Hash = new TowerState[]{ TowerState.Skill_Left, TowerState.Skill_Right };
            animStateHashDic = new Dictionary<TowerState, int>
            {
                {TowerState.Idle_Left, AnimaHash.state_Idle_Left},
                {TowerState.Idle_Right, AnimaHash.state_Idle_Right},
                {TowerState.Attack_Left, AnimaHash.state_Attack_Left},
                {TowerState.Attack_Right, AnimaHash.state_Attack_Right},
                {TowerState.Skill_Left, AnimaHash.state_Skill_Left},
                {TowerState.Skill_Right, AnimaHash.state_Skill_Right},
                {TowerState.Destroy, AnimaHash.state_Destroy},
                {TowerState.OnPick, AnimaHash.state_Idle_Right},
                {TowerState.Upgrading, AnimaHash.state_Idle_Right},
                {TowerState.UpgradComplete, AnimaHash.state_Idle_Right},
                {TowerState.GameOver, AnimaHash.state_Idle_Right},
            };
        }
        /// <summary>
        /// The directional skill clips are added to the base lock states.
        /// </summary>
        protected override void LockStateInit()
        {
            base.LockStateInit();
            AddLockState(TowerState.Skill_Left);
            AddLockState(TowerState.Skill_Right);
        }
        /// <summary>
        /// Attack, Skill and the idle-like states resolve through the arrays at curDir, so curDir
        /// must stay 0 or 1. Any other state is looked up directly in the map.
        /// </summary>
        protected override void ChangeAnimState(int state)
        {
            CurState = (TowerState) state;
            switch (CurState)
            {
                case TowerState.Attack:
                    animState = attack_Hash[curDir];
                    break;
                case TowerState.Skill:
                    animState = skill_Hash[curDir];
                    break;
                case TowerState.Idle:
                case TowerState.OnPick:
                case TowerState.Upgrading:
                case TowerState.UpgradComplete:
                case TowerState.GameOver:
                    animState = idle_Hash[curDir];
                    break;
                default:
                    animState = CurState;
                    break;
            }

            animator.Play(animStateHashDic[animState], 0, 0);
        }
    }
}
