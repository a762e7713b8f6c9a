/*
 * Runs the hammer hero's unit: summon by teleport, a skill 1 leap to a point, a skill 3 area hit
 * with a self buff, and kill effects. The soldierState override records the animator's current
 * state before each change; this is how the Skill_3_Trigger completion knows to resume a forced
 * walk. On pop the unit reads its skill 3 level, starts Buff_Hero_Hammer_2, subscribes to kills
 * and adds the talent's extra attack rate; on push it removes the rate again. SummonToPoint and
 * Skill_1 both set fightPos and enter TeleOut. When TeleOut completes, isUseSkill1 picks
 * LeaveTowerToFight or TeleportIn, and the end of either arrival fires onTeleComplete once.
 * Invulnerable windows are timed by HeroMoveInvulnerability with a version counter.
 */
using data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using other;
using so;
using Random = System.Random;
using buff;

using item;
using skill;
using TMPro;
using Enemy;
using plug;
using soldier;

namespace hero
{
    public class Soldier_Hammer_Fighter : BaseSoldier
    {
        /// <summary>
        /// One-shot callback, invoked and cleared when Skill_1 or TeleIn completes.
        /// </summary>
        public UnityAction onTeleComplete;

        private Vector3 fightPos;

        /// <summary>
        /// Chooses how TeleOut ends: true leads to the skill 1 landing, false to a plain teleport.
        /// </summary>
        private bool isUseSkill1 = false;

        private Skill_Hero_Hammer_1 skillHeroHammer1;

        private Buff_Hero_Hammer_2 buff;

        private int skill_3_level;

        /// <summary>
        /// Animator state from just before the latest soldierState change; read only by the
        /// Skill_3_Trigger completion.
        /// </summary>
        private SoldierState previouseState;

        /// <summary>
        /// Raised for each invulnerable window, so only the most recent timer may end the
        /// invulnerability.
        /// </summary>
        private int invulnerabilityVersion;

        public static bool hadSoldier { get; private set; }

        public override SoldierType Type => SoldierType.Hero;

        /// <summary>
        /// True from entering TeleOut until the Skill_1 or TeleIn animation completes.
        /// </summary>
        public bool isOnMove { get; private set; }

        public Hero_Hammer hero => BaseHero.Hero as Hero_Hammer;


        /// <summary>
        /// Returns true only for idle, walking and melee; teleporting and skill states return
        /// false.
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
                        return true;
                }
            }
        }

        /// <summary>
        /// Static, so the death position written in OnDie is still there for Resume after pooling.
        /// </summary>
        public static Vector3 DeadPos { get; set; }

        public bool HadBuff_3 => buffable.HadUnstackableBuff<Buff_Hero_Hammer_3>();

        public override SoldierState soldierState
        {
            get => animator.CurState;
            // Reads the animator's current state before SetAnim changes it.
            protected set
            {
                previouseState = animator.CurState;
                animator.SetAnim(value);
            }
        }

        public static Soldier_Hammer_Fighter LoadHammer_Fighter(SoldierData data)
        {
            Flag flag = new Flag(ObjPool.poolPos, 0);
            //添加英雄士兵
            flag.AddSoldier(data);
            return flag.soldierList[0] as Soldier_Hammer_Fighter;
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            // Index 2 of skill_Level is the third skill's level, checked in Skill_3_Attack.
            skill_3_level = LocalHeroDataDic.GetHeroData(BaseHero.Hero.data.Name).skill_Level[2];
            buff = buffable.AddUnstackableBuff<Buff_Hero_Hammer_2>(this);
            buff.StartBuff();
            meleeDamager.OnKillDamageable.RemoveListener(OnKillEnemy);
            // Remove-then-add keeps OnKillEnemy from being subscribed twice across pops.
            meleeDamager.OnKillDamageable.AddListener(OnKillEnemy);
            skillHeroHammer1 = hero.skillManager.GetSkill(0) as Skill_Hero_Hammer_1;
            hadSoldier = true;
            Support_Talent_1_2 data = SingletonSo<GameSetting>.Instance.supportTalentTreeData.GetTalent_1_2();
            if(data != null)
            {
                // Adds to the existing extra rate instead of replacing it; OnPushObj takes it
                // off again.
                meleeDamager.normalCauseDamager.Atk.ExtraRate += data.ExtraRate;
            }
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            hadSoldier = false;
            Support_Talent_1_2 data = SingletonSo<GameSetting>.Instance.supportTalentTreeData.GetTalent_1_2();
            if(data != null)
            {
                // Takes off exactly what OnPopObj added, keeping ExtraRate balanced across pool
                // cycles.
                meleeDamager.normalCauseDamager.Atk.ExtraRate -= data.ExtraRate;
            }
        }

        private void OnKillEnemy(Damageable damageable)
        {
            FxPlayer.PlayFx("Fx_Hero_Hammer_Skill_2_Kill", damageable.go.CenterPos);
            hero.OnKillEnemy();
        }

        protected override void SetAnimator()
        {
            animator = new Hammer_Fighter_AnimController(this);
        }

        protected override void SetDamager()
        {
            iDamage = new DamagerRealize(this, TempParameter.damagerParameter);
            meleeDamager = new Soldier_Hammer_Fighter_Damager(iDamage, this);
        }

        /// <summary>
        /// 英雄技能3进入攻击
        /// </summary>
        protected void Skill_3_Attack()
        {
            // Hits every target within a radius of 2.5 around the attack position.
            foreach (Damageable damageable in meleeDamager.normalCauseDamager.FindAttackTargets(meleeDamager.targetAttackPos, 2.5f))
            {
                if(skill_3_level > 5)
                {
                    // Above level 5, each target also gets a mark buff; a target without a
                    // Buffable is still damaged, just not marked.
                    damageable.go.GetAbComponent<Buffable>()?.AddUnstackableBuff<Buff_Hero_Hammer_3_Mark>(this).StartBuff();
                }
                meleeDamager.NormalCauseDamage(damageable);
                // The hit effect plays only on targets that survived the damage.
                if (damageable.isAlive)
                {
                    FxPlayer.PlayFx("Fx_Hero_Hammer_Skill_2_Atk", damageable.go.CenterPos);
                }
            }
        }

        public void BornToPoint(Vector3 pos)
        {
            FxPlayer.PlayFx("Fx_SoldierHeroBorn", pos);
            transform.position = ObjPool.poolPos;
            // Parked at the pool position while the birth effect plays, then placed at pos after
            // 1.96 s.
            this.DelayExecute(1.96f, () =>
            {
                gameObject.SetActive(true);
                //出生时让模型选择到目标方向
                soldierMove.FaceToTarget(pos);
                soldierState = SoldierState.Idle;
                flag.FlagResetPos(pos);
                transform.position = pos;
            });
        }

        public void Resume()
        {
            SummonToPoint(DeadPos);
        }

        public void SummonToPoint(Vector3 pos)
        {
            soldierMove.FaceToTarget(pos);
            meleeDamager.SoldierRemoveTaunt();
            fightPos = pos;
            soldierState = SoldierState.TeleOut;
            // Clearing the flag makes TeleOut end in a plain TeleportIn.
            isUseSkill1 = false;
        }

        public void Skill_1(Vector3 pos)
        {
            soldierMove.FaceToTarget(pos);
            meleeDamager.SoldierRemoveTaunt();
            fightPos = pos;
            soldierState = SoldierState.TeleOut;
            // Setting the flag makes TeleOut end in LeaveTowerToFight, which lands with the
            // Skill_1 animation and damage.
            isUseSkill1 = true;
        }

        public void Skill_3()
        {
            soldierState = SoldierState.Skill_3_Trigger;
        }

        private void Skill_3Buff()
        {
            buffable.AddUnstackableBuff<Buff_Hero_Hammer_3>(this).StartBuff();
        }

        public void Skill_3_EndToIdle()
        {
            // Passes through Skill_3_Idle before settling in Idle.
            soldierState = SoldierState.Skill_3_Idle;
            soldierState = SoldierState.Idle;
        }

        private void TeleportIn()
        {
            if (flag == null)
            {
                return;
            }
            flag.FlagResetPos(fightPos);
            this.transform.position = fightPos;
            soldierState = SoldierState.TeleIn;
        }

        private void LeaveTowerToFight()
        {
            soldierMove.FaceToTarget(fightPos);
            flag.FlagResetPos(fightPos);
            this.transform.position = fightPos;
            soldierState = SoldierState.Skill_1;
            // The skill effect fires 0.28 s into the landing animation.
            this.DelayExecute(0.28f, skillHeroHammer1.SkillEffect);
        }

        public override void OnDie()
        {
            // Recorded before the hero is told it died, so Resume has the right spot.
            DeadPos = transform.position;
            hero.HeroDead();
            BaseHero_Audio.BaseHeroAudio.HeroMoveFx.PlayClip();
            base.OnDie();

        }

        public override void AnimatorStateEnter()
        {
            switch (soldierState)
            {
                case SoldierState.Melee_Atk:
                    meleeDamager.EnterAttackState();
                    break;
                case SoldierState.TeleOut:
                    isOnMove = true;
                    BaseHero_Audio.BaseHeroAudio.HeroMoveFx.PlayClip();
                    Class_Singleton<HeroSkill_InputAction>.Instance.Enable(false);
                    // The 1.5 s window covers the teleport; TeleIn itself does not call
                    // HeroMoveInvulnerability.
                    HeroMoveInvulnerability(1.5f);
                    break;
                case SoldierState.Skill_1:
                    HeroMoveInvulnerability(1.5f);
                    Hero_Audio_Hammer.Instance.Hero_Hammer_Skill_1_Fx.PlayClip();
                    break;
                case SoldierState.Skill_3_Trigger:
                    HeroMoveInvulnerability(1f);
                    Hero_Audio_Hammer.Instance.Hero_Hammer_Skill_3_Fx.PlayClip();
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (soldierState)
            {
                case SoldierState.Melee_Atk:
                    //进行下一个动作
                    soldierState = SoldierState.Idle;
                    break;
                case SoldierState.TeleOut:
                    Class_Singleton<HeroSkill_InputAction>.Instance.Enable(true);
                    // Skill input was blocked on TeleOut entry and is restored here.
                    if (isUseSkill1)
                    {
                        LeaveTowerToFight();
                    }
                    else
                    {
                        TeleportIn();
                    }
                    break;
                case SoldierState.Skill_1:
                case SoldierState.TeleIn:
                    isOnMove = false;
                    //回调
                    onTeleComplete?.Invoke();
                    onTeleComplete = null;
                    break;
                case SoldierState.Dead:
                    ReleaseObj();
                    break;
                case SoldierState.Skill_3_Trigger:
                    // Example: if Skill_3 was cast while in ForceWalkToTarget, the forced walk
                    // resumes after the animation; from any other state the unit goes to Idle.
                    soldierState = previouseState == SoldierState.ForceWalkToTarget ? SoldierState.ForceWalkToTarget : SoldierState.Idle;
                    break;
            }
        }

        public void PlaySkillHitAudioFx()
        {
            Hero_Audio_Hammer.Instance.Hero_Hammer_Skill_3_HitFx.PlayClip();
        }
        public override void PlayHitAudioFx()
        {
            Hero_Audio_Hammer.Instance.Hero_Hammer_HitFx.PlayClip();
        }

        private void HeroMoveInvulnerability(float time)
        {
            soldierDamageable.SetInvulnerability(true);
            StatusContainer.RemoveController(true);
            // Example: TeleOut entry starts a 1.5 s window as version 1. If Skill_1 starts 1 s
            // later as version 2, the first timer sees a mismatch and does nothing, so protection
            // lasts until 2.5 s.
            int version = ++invulnerabilityVersion;
            this.DelayExecute(time, () =>
            {
                if (version != invulnerabilityVersion)
                {
                    return;
                }
                soldierDamageable.SetInvulnerability(false);
                StatusContainer.RemoveController(false);
            });
        }
    }
}
