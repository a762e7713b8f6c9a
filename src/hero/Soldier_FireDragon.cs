/*
 * Runs the fire dragon's flying hero unit: a basic attack that hits up to three enemies, three
 * skills passed on to their skill objects, a delayed entrance and resume after death.
 * ComponentInit finds three shot points under Body/ShotPoints and hands them to skill 2, and a
 * DropParent child to skill 3, so the hero's skill manager must already hold all three skills. In
 * combat MeleeAtk sorts enemies, fills targetPosList with FindTargetPos and chooses Skill_2 when
 * that skill can be used, otherwise Melee_Atk. Attack then damages up to three sorted enemies and
 * plays effects at the stored positions for any slot without an enemy. The animator callbacks play
 * audio on entry, trigger skill 2 after 0.7 s, and return every finished action to Idle.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using other;
using so;
using skill;
using buff;

using item;
using TMPro;
using Enemy;
using plug;
using soldier;

namespace hero
{

    public class Soldier_FireDragon : BaseSoldier
    {
        [SerializeField]
        private BulletData skill_2_bulletData;

        [SerializeField]
        private BulletData skill_3_bulletData;

        private Skill_Hero_FireDragon_1 skill_Hero_FireDragon_1;

        private Skill_Hero_FireDragon_2 skill_Hero_FireDragon_2;

        private Skill_Hero_FireDragon_3 skill_Hero_FireDragon_3;

        public override SoldierType Type => SoldierType.Hero;

        /// <summary>
        /// Holds three positions: the primary target, then the second and third enemies, or the
        /// primary position again when there are fewer enemies. Attack reads indexes 1 and 2, so
        /// FindTargetPos must run first.
        /// </summary>
        public List<Vector3> targetPosList = new List<Vector3>();

        public Transform[] shotPoints { get; set; }

        public static bool hadSoldier {  get; private set; } 

        public Hero_FireDragon hero => BaseHero.Hero as Hero_FireDragon;

        /// <summary>
        /// Unlike the other heroes' static DeadPos, this one is per instance, so Resume uses the
        /// position this same object died at.
        /// </summary>
        public Vector3 DeadPos { get; set; }

        /// <summary>
        /// Also returns true during Skill_2, so the unit can still move while casting it.
        /// </summary>
        public bool CanMove
        {
            get
            {
                switch (soldierState)
                {
                    default:
                        return false;
                    case SoldierState.Idle:
                    case SoldierState.Walk:
                    case SoldierState.WalkToEnemy:
                    case SoldierState.WalkToTarget:
                    case SoldierState.Melee_Atk:
                    case SoldierState.Skill_2:
                        return true;
                }
            }
        }

        /// <summary>
        /// Builds a one-soldier Flag at the pool position and returns its first soldier; the result
        /// is null if that soldier is not a fire dragon.
        /// </summary>
        public static Soldier_FireDragon LoadFireDragon(SoldierData data)
        {
            Flag flag = new Flag(ObjPool.poolPos, 0);
            //添加英雄士兵
            flag.AddSoldier(data);
            return flag.soldierList[0] as Soldier_FireDragon;
        }

        protected override void ComponentInit()
        {
            base.ComponentInit();
            shotPoints = new Transform[3];
            shotPoints[0] = transform.Find("Body").Find("ShotPoints").Find("Point_1");
            shotPoints[1] = transform.Find("Body").Find("ShotPoints").Find("Point_2");
            shotPoints[2] = transform.Find("Body").Find("ShotPoints").Find("Point_3");
            // Slots 0, 1 and 2 of the hero's skill manager are taken as skills 1, 2 and 3.
            skill_Hero_FireDragon_1 = hero.skillManager.GetSkill(0) as Skill_Hero_FireDragon_1;
            skill_Hero_FireDragon_2 = hero.skillManager.GetSkill(1) as Skill_Hero_FireDragon_2;
            skill_Hero_FireDragon_3 = hero.skillManager.GetSkill(2) as Skill_Hero_FireDragon_3;
            skill_Hero_FireDragon_2.InitSkill(shotPoints, skill_2_bulletData);
            skill_Hero_FireDragon_3.InitSkill(transform.Find("DropParent"), skill_3_bulletData);
        }

        protected override void SetAnimator()
        {
            animator = new FireDragon_AnimController(this);
        }

        protected override void SetDamager()
        {
            iDamage = new DamagerRealize(this, TempParameter.damagerParameter);
            // The fire dragon damager provides the SortEnemy, Damageables and targetAttackPos
            // members that the attack code relies on.
            meleeDamager = new Soldier_FireDragon_Damager(iDamage, this);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            hadSoldier = true;
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            hadSoldier = false;
        }

        public void BornToPoint(Vector3 pos)
        {
            FxPlayer.PlayFx("Fx_AirHeroBorn", pos);
            transform.position = ObjPool.poolPos;
            // The shadow is placed at the landing point while the body waits at the pool position,
            // and after 2.3 s it returns under the body.
            var shadow = transform.Find("Body").Find("Shadow");
            shadow.position = pos;
            this.DelayExecute(2.3f, () =>
            {
                gameObject.SetActive(true);
                //出生时让模型选择到目标方向
                soldierMove.FaceToTarget(pos);
                soldierState = SoldierState.Idle;
                flag.FlagResetPos(pos);
                transform.position = pos;
                shadow.localPosition = Vector3.zero;
            });
        }

        public void Resume()
        {
            // The unit re-enters with TeleIn at DeadPos, force-moving in place; the TeleIn
            // completion sets it back to Idle.
            soldierState = SoldierState.TeleIn;
            SetForceMove(DeadPos, DeadPos);
            flag.FlagResetPos(DeadPos);
        }

        public void SummonToPoint(Vector3 pos)
        {
            // Only moves the flag and clears taunt; the unit reaches the new flag position through
            // its normal movement, not by teleport.
            flag.FlagResetPos(pos);
            meleeDamager.SoldierRemoveTaunt();
        }

        protected override void Attack()
        {
            meleeDamager.SortEnemy();
            Vector3 pos = meleeDamager.targetAttackPos;
            // Example: with two sorted enemies, index 1 is hit and ignited, and the third effect
            // plays at targetPosList[2], which FindTargetPos set to the primary position. The
            // primary target is damaged every time.
            if (meleeDamager.Damageables.Count > 2)
            {
                Damageable d3 = meleeDamager.Damageables[2];
                FxPlayer.PlayFx("Fx_Hero6_Attack", d3.go.CenterPos).RandomFlipX();
                meleeDamager.NormalCauseDamage(d3);
                skill_Hero_FireDragon_1.AddAttackIgnite(d3);
            }
            else
            {
                FxPlayer.PlayFx("Fx_Hero6_Attack", targetPosList[2]).RandomFlipX();
            }
            if (meleeDamager.Damageables.Count > 1)
            {
                Damageable d2 = meleeDamager.Damageables[1];
                FxPlayer.PlayFx("Fx_Hero6_Attack", d2.go.CenterPos).RandomFlipX();
                meleeDamager.NormalCauseDamage(d2);
                skill_Hero_FireDragon_1.AddAttackIgnite(d2);
            }
            else
            {
                FxPlayer.PlayFx("Fx_Hero6_Attack", targetPosList[1]).RandomFlipX();
            }
            FxPlayer.PlayFx("Fx_Hero6_Attack", pos).RandomFlipX();
            Damageable d1 = meleeDamager.target;
            meleeDamager.NormalCauseDamage(d1);
            skill_Hero_FireDragon_1.AddAttackIgnite(d1);
        }

        protected override void CheckSoldierState()
        {
            // Attacks when the damager reports an enemy to engage; otherwise it falls back to the
            // flag-range behaviour.
            if (meleeDamager.isAttackEnemy)
            {
                MeleeAtk();
            }
            else
            {
                InFlagRangeAndNotAtk();
            }
        }
        /// <summary>
        /// 找到范围攻击
        /// </summary>
        private void FindTargetPos()
        {
            Vector3 pos = meleeDamager.targetAttackPos;
            // A new list is made each time, so positions from an earlier attack are never reused.
            targetPosList = new List<Vector3>();
            targetPosList.Add(pos);
            targetPosList.Add(meleeDamager.Damageables.Count > 1 ? meleeDamager.Damageables[1].go.CenterPos : pos);
            targetPosList.Add(meleeDamager.Damageables.Count > 2 ? meleeDamager.Damageables[2].go.CenterPos : pos);
        }

        protected override void MeleeAtk()
        {
            meleeDamager.SortEnemy();
            Enemy.BaseEnemy enemy = meleeDamager.targetEnemy;
            // The fight position and facing follow the enemy's real position, even when the attack
            // is on cooldown.
            soldierDamageable.FightPos = enemy.RealPos;
            soldierMove.FaceToTarget(enemy.RealPos);
            if (!meleeDamager.isAtkCd)
            {
                FindTargetPos();
                // Skill 2 replaces the normal attack whenever the skill reports that it can be
                // used.
                soldierState = skill_Hero_FireDragon_2.IsSkillCanUse ? SoldierState.Skill_2 : SoldierState.Melee_Atk;
            }
            else
            {
                //切换为idle
                soldierState = SoldierState.Idle;
            }
        }

        public override void PlayATkAudioFx()
        {
            Hero_Audio_FireDragon.Instance.Hero_FireDragon_AtkFx.PlayClip();
        }
        //Animation
        public void Skill_1()
        {
            soldierState = SoldierState.Skill_1;
        }

        public void Skill_3()
        {
            soldierState = SoldierState.Skill_3;
        }

        /// <summary>
        /// Called from the Skill_1 animation and passes the damage on to the skill object.
        /// </summary>
        private void Skill_1_Trigger()
        {
            skill_Hero_FireDragon_1.Skill_1CauseDamage();
        }

        private void Skill_2_Trigger()
        {
            skill_Hero_FireDragon_2.UseSkill();
        }

        private void Skill_3_Trigger()
        {
        }

        /// <summary>
        /// Passes the damageable on to skill 1's burning ignite.
        /// </summary>
        public void Skill_1_ExpOnMax(Damageable damageable)
        {
            skill_Hero_FireDragon_1.BuringIgnite(damageable);
        }

        public override void OnDie()
        {
            DeadPos = transform.position;
            base.OnDie();
            hero.HeroDead();
            BaseHero_Audio.BaseHeroAudio.HeroMoveFx.PlayClip();
        }

        public override void AnimatorStateEnter()
        {
            switch (soldierState)
            {
                case SoldierState.Melee_Atk:
                    meleeDamager.EnterAttackState();
                    break;
                case SoldierState.Skill_1:
                    Hero_Audio_FireDragon.Instance.Hero_FireDragon_Skill_1_Fx.PlayClip();
                    break;
                case SoldierState.Skill_2:
                    meleeDamager.EnterAttackState();
                    Hero_Audio_FireDragon.Instance.Hero_FireDragon_Skill_2_Fx.PlayClip();
                    // Skill 2's effect fires 0.7 s after the animation starts rather than on
                    // animation completion.
                    this.DelayExecute(0.7f,Skill_2_Trigger);
                    break;
                case SoldierState.Skill_3:
                    Hero_Audio_FireDragon.Instance.Hero_FireDragon_Skill_3_Fx.PlayClip();
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (soldierState)
            {
                case SoldierState.Melee_Atk:
                case SoldierState.Skill_1:
                case SoldierState.Skill_2:
                case SoldierState.Skill_3:
                case SoldierState.TeleIn:
                    // Each of these one-shot actions ends in Idle so that the next
                    // CheckSoldierState can choose again.
                    soldierState = SoldierState.Idle;
                    break;
                case SoldierState.Dead:
                    // The dead unit goes back to the pool after its death animation.
                    ReleaseObj();
                    break;
            }
        }
    }
}
