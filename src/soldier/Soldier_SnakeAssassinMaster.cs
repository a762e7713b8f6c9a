/*
 * The elite assassin adds a skill to the base attack. When off attack cooldown, with no skill
 * cooldown and a successful random roll at rate 20, it enters Skill instead of Melee_Atk.
 * EnterInvisible makes it invisible and deals atkTimes box hits spread evenly over animTime, and
 * ExitInvisible ends the invisibility. The skill cooldown lasts skillDamagerParameter.AtkInterval
 * and is cleared on every OnPopObj.
 */
using item;
using plug;
using tool;
using so;
using data;
using Enemy;
using tower;
using UnityEngine;
using UnityEngine.Events;
namespace soldier
{
    public class Soldier_SnakeAssassinMaster : Soldier_SnakeAssassin_Undergraduate, EliteSoldier
    {
        [SerializeField] protected int atkTimes = 4;
        protected Vector3 size = new Vector3(4, 4, 1);

        private FxAudioSourceClip skill_AudioFxSo;


        protected SkillCauseDamager skillCauseDamager;
        [SerializeField] protected DamagerParameter skillDamagerParameter;

        int rate = 20;
        float animTime = 0.91f;

        protected bool isSkillCanUSe
        {
            get
            {
                // InCd is tested first, so no random roll happens during the skill cooldown.
                if (InCd)
                    return false;

                return Extend.RandomBy100Percent(rate);
            }
        }
        private bool InCd;
        /// <summary>
        /// Example: 0.91 s over 4 hits spaces them 0.2275 s apart.
        /// </summary>
        protected float eachTime => animTime / atkTimes;

        public override bool isInAtkAnim => soldierState == SoldierState.Melee_Atk || soldierState == SoldierState.Skill;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            // The skill damage is split across the hits; for example, MinAtk 40 and MaxAtk 80 over
            // 4 hits give 10 and 20 per hit.
            skillDamagerParameter.MinAtk /= atkTimes;
            skillDamagerParameter.MaxAtk /= atkTimes;

            skillCauseDamager = new SkillCauseDamager(skillDamagerParameter);

            skill_AudioFxSo = new FxAudioSourceClip(SingletonSo<TowerAudioFxSo>.Instance.Tower_Snake_SkillAudioSourceClip.Clip);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            InCd = false;
        }

        private void EnterInvisible()
        {
            soldierDamageable.SoldierInvisible(true);

            this.LoopDelayExecute(eachTime, atkTimes, (int index) =>
            {
                SkillCauseDamage();
            });
        }

        private void ExitInvisible()
        {
            soldierDamageable.SoldierInvisible(false);
        }

        protected void UseSkill()
        {
            InCd = true;
            // A timer clears InCd after AtkInterval seconds, and OnPopObj also resets it so a
            // reused object starts ready.
            this.DelayExecute(skillDamagerParameter.AtkInterval, () => { InCd = false; });
            soldierState = SoldierState.Skill;
        }

        protected override void Attack()
        {
            // The effect sits 2 units ahead of the facing side and 1.05 above the feet.
            Vector3 fxPos = FeetPos + new Vector3(soldierMove.faceDirable.isFaceToRight ? 2 : -2,1.05f);
            item.FxPlayer.PlayFx("Fx_Snake_FinalSkill_Attack", fxPos)?.FlipX(soldierMove.faceDirable.isFaceToRight);
            meleeDamager.MeleeTargetCauseDamage();

            if (meleeDamager.normalCauseDamager.lastHitIsCritical)
                item.FxPlayer.PlayFx("Fx_AssasinKill", meleeDamager.targetAttackPos);
        }

        protected override void MeleeAtk()
        {
            BaseEnemy attackEnemy = meleeDamager.attackEnemy;
            soldierDamageable.FightPos = attackEnemy.enemyDamageable.GetMeleeFightPos(soldierDamageable);


            if (meleeDamager.isAtkCd)
            {
                soldierState = SoldierState.Idle;
                return;
            }

            // Only infantry enemies make it walk closer; other enemies are attacked from where it
            // stands.
            if (attackEnemy is Enemy.InfantryEnemy && ToFarWithEnemy)
            {
                soldierMove.FaceToTarget(attackEnemy.FeetPos);
                soldierState = SoldierState.WalkToEnemy;
                return;
            }

            soldierMove.FaceToTarget(attackEnemy.FeetPos);

            if (isSkillCanUSe)
                UseSkill();
            else
                soldierState = SoldierState.Melee_Atk;
        }
        public virtual void SkillCauseDamage()
        {
            foreach (BaseEnemy enemy in meleeDamager.FindBoxAllCollider<BaseEnemy>(CenterPos, size))
            {
                // Each enemy in the 4 by 4 box is hit only if it passes CheckAttackable for the
                // skill parameters.
                if (enemy.enemyDamageable.CheckAttackable(skillDamagerParameter))
                    meleeDamager.CauseDamage(skillCauseDamager, enemy.enemyDamageable);
            }
        }

        public override void PlaySkillAudioFx()
        {
            skill_AudioFxSo.PlayClip();
        }

        public override void OnPushObj()
        {
            // The skill clip is stopped before the base push, so it does not keep playing after
            // the soldier is put away.
            skill_AudioFxSo.StopClip();
            base.OnPushObj();
        }
    }
}
