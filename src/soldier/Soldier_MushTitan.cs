/*
 * A melee soldier that fights the level's MushTitan enemy through the static
 * Enemy_Map_4_MushTitan.mushTitan reference. Awake stores this soldier in its own static field. A
 * normal attack damages every target the damager finds around the soldier's feet with range
 * argument 4. CheckHit picks Skill_2 or Skill from the enemy's remaining HP. SkillTrigger deals a
 * hitMaxHp share of the enemy's max HP with defense ignored.
 */
using plug;
using tool;
using data;
using Enemy;
using so;
using other;

namespace soldier
{
    public class Soldier_MushTitan : BaseSoldier
    {
        [UnityEngine.SerializeField] private FxAudioSourceClip koAudio;
        /// <summary>
        /// This fraction of the enemy's max HP is 0.2 by default and is replaced by SetHitDamage.
        /// It serves both as the finishing threshold in CheckHit and as the damage amount in
        /// SkillTrigger.
        /// </summary>
        private float hitMaxHp = 0.2f;
        /// <summary>
        /// True only while the soldier is alive and in Idle or Walk.
        /// </summary>
        public bool isSkillCanUse
        {
            get
            {
                if (!soldierDamageable.isAlive)
                    return false;

                return soldierState == SoldierState.Idle || soldierState == SoldierState.Walk;
            }
        }
        protected override bool ToFarWithEnemy => VectorThing.DisLongerThan(RealPos, soldierDamageable.FightPos, 0.1f);

        public static Soldier_MushTitan mushTitan;

        protected override void Awake()
        {
            // Assigned before base.Awake, and each newly awakened instance overwrites the previous
            // one.
            mushTitan = this;
            base.Awake();
        }
        public void SetHitDamage(float damageRate)
        {
            hitMaxHp = damageRate;
        }
        public override void SetHpByEditor()
        {

        }
        protected override void SetAnimator() => animator = new MushTitanSoldierAnimController(this);

        protected override void SetDamager()
        {
            iDamage = new DamagerRealize(this, TempParameter.damagerParameter);
            meleeDamager = new global::plug.MushTitan_Soldier_Damager(iDamage, this);
            StatusContainer.RemoveController(true);
        }

        protected override void SetDamageable()
        {
            soldierDamageable = new Soldier_MushTitanDamageable(this, this);
        }

        #region Trigger

        private void StartMove()
        {
            soldierMove.SetMoveEnable(true);
        }

        private void EndMove()
        {
            soldierMove.SetMoveEnable(false);
        }

        public void CheckHit()
        {

            // Example: MaxHp 1005 at 0.2 gives 201 after the int cast truncates, so CurHp of 201
            // or less selects Skill_2.
            if ((int)(Enemy.Enemy_Map_4_MushTitan.mushTitan.enemyDamageable.MaxHp * hitMaxHp) >= Enemy.Enemy_Map_4_MushTitan.mushTitan.enemyDamageable.CurHp)
                soldierState = SoldierState.Skill_2;
            else
                soldierState = SoldierState.Skill;
        }

        #endregion

        protected override void MeleeAtk()
        {
            BaseEnemy attackEnemy = meleeDamager.attackEnemy;
            soldierDamageable.FightPos = attackEnemy.enemyDamageable.GetMeleeFightPos(soldierDamageable);

            // While on cooldown it still updates FightPos but idles without turning toward the
            // enemy.
            if (meleeDamager.isAtkCd)
            {
                soldierState = SoldierState.Idle;
                return;
            }
            soldierMove.FaceToTarget(attackEnemy.RealPos);
            soldierState = SoldierState.Melee_Atk;
        }
        protected override void Attack()
        {
            foreach (plug.Damageable damageable in meleeDamager.normalCauseDamager.FindAttackTargets(FeetPos,4))
            {
                meleeDamager.NormalCauseDamage(damageable);
            }
        }
        protected void  SkillTrigger()
        {
            // This uses the same truncated amount as CheckHit; for example, MaxHp 1000 at 0.2
            // deals 200.
            var totalHp = (int)(Enemy.Enemy_Map_4_MushTitan.mushTitan.enemyDamageable.MaxHp * hitMaxHp);

            // Defense is ignored only for this hit and is restored right afterwards, so normal
            // attacks still respect defense.
            meleeDamager.normalCauseDamager.isIgnoreDef = true;
            Enemy.Enemy_Map_4_MushTitan.mushTitan.ChangeState(Enemy.EnemyState.Trigger);
            meleeDamager.RealCauseDamage(Enemy.Enemy_Map_4_MushTitan.mushTitan.enemyDamageable, totalHp);
            meleeDamager.normalCauseDamager.isIgnoreDef = false;
        }

        public override void PlayATkAudioFx()
        {
            Level_Audio_Level_4_4.Instance.Level_4_4_Soldier_Titan_Hit_Fx.PlayClip();
        }

        public override void PlaySkillAudioFx()
        {
            Level_Audio_Level_4_4.Instance.Level_4_4_Soldier_Titan_Hit_GroundFx.PlayClip();
        }
        public void PlayKoAudioFx()
        {
            Level_Audio_Level_4_4.Instance.Level_4_4_Soldier_Titan_Ko_Fx.PlayClip();
        }

        /// <summary>
        /// A Dead state releases the object, any attack or skill state returns to Idle, and other
        /// states are left unchanged.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch (soldierState)
            {
                case SoldierState.Dead:
                    ReleaseObj();
                    break;
                case SoldierState.Skill:
                case SoldierState.Skill_2:
                case SoldierState.Trigger:
                case SoldierState.Melee_Atk:
                case SoldierState.Ranged_Atk:
                    soldierState = SoldierState.Idle;
                    break;
            }
        }
    }
}
