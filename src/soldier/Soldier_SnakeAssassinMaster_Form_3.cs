/*
 * Third-form snake assassin master with its own melee attack and area skill. Each state check
 * either attacks or falls back to InFlagRangeAndNotAtk. MeleeAtk picks the target, faces it and
 * chooses skill, attack or idle in that priority. SkillTrigger stores the target attack position
 * in skillPos and hands SkillCauseDamage to a repeating delay, and each call hits every attackable
 * enemy in a box at the stored spot.
 */
using System.Collections.Generic;

using Enemy;

using game.manager;

using plug;

using UnityEngine;

namespace soldier
{
    public class Soldier_SnakeAssassinMaster_Form_3 : Soldier_SnakeAssassinMaster
    {
        /// <summary>
        /// Captured when the skill fires, so later hits land where the skill started even if the
        /// target moves.
        /// </summary>
        private Vector3 skillPos;

        private void EnterInvisible()
        {
            soldierDamageable.SoldierInvisible(true);
        }

        private void ExitInvisible()
        {
            soldierDamageable.SoldierInvisible(false);
        }

        private void SkillTrigger()
        {
            skillPos = meleeDamager.targetAttackPos;
            item.FxPlayer.PlayFx("Fx_SnakeMaster_Form_SkillFx", meleeDamager.targetAttackPos)?.FlipX(soldierMove.faceDirable.isFaceToRight);
            this.LoopDelayExecute(eachTime, atkTimes, delegate
            {
                SkillCauseDamage();
            });
        }

        protected override void CheckSoldierState()
        {
            if (meleeDamager.isAttackEnemy)
            {
                MeleeAtk();
                return;
            }
            else
            {
                InFlagRangeAndNotAtk();
            }
        }

        protected override void MeleeAtk()
        {
            // After sorting, the damager's top-ranked enemy becomes the target. It is used without
            // a null check, and CheckSoldierState calls this only when isAttackEnemy is true.
            meleeDamager.SortEnemy();
            BaseEnemy target = meleeDamager.targetEnemy;
            soldierDamageable.FightPos = target.RealPos;
            soldierMove.FaceToTarget(target.RealPos);
            // A ready skill beats a normal attack, and an attack on cooldown leaves the soldier
            // idle but facing the target.
            if (isSkillCanUSe)
            {
                UseSkill();
            }
            else if (!meleeDamager.isAtkCd)
            {
                soldierState = SoldierState.Melee_Atk;
            }
            else
            {
                soldierState = SoldierState.Idle;
            }
        }

        protected override void Attack()
        {
            item.FxPlayer.PlayFx("Fx_SnakeMaster_Form_AttackFx", meleeDamager.targetAttackPos)?.FlipX(soldierMove.faceDirable.isFaceToRight);
            meleeDamager.NormalCauseDamage(meleeDamager.target);
            // The extra effect plays only when the hit just dealt was critical.
            if (this.meleeDamager.normalCauseDamager.lastHitIsCritical)
            {
                item.FxPlayer.PlayFx("Fx_AssasinKill", meleeDamager.targetAttackPos);
            }
        }

        public override void SkillCauseDamage()
        {
            List<BaseEnemy> enemys = meleeDamager.FindBoxAllCollider<BaseEnemy>(skillPos, size);
            foreach (BaseEnemy enemy in enemys)
            {
                // Each enemy in the box is checked against the skill's parameter before damage, so
                // the box can contain enemies the skill skips.
                if (enemy.enemyDamageable.CheckAttackable(skillDamagerParameter))
                {
                    meleeDamager.CauseDamage(skillCauseDamager, enemy.enemyDamageable);
                }
            }
        }
    }
}
