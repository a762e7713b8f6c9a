/*
 * Runs the fighter hero's unit on the field: it spawns through a one-soldier Flag, has a delayed
 * entrance, moves by teleport, blocks attacks through a talent, and has two active skills. Most
 * actions only set soldierState. AnimatorStateEnter and AnimatorStateComplete then react to that
 * state: a TeleOut ends either by hiding the body (while skill 1 is active) or by teleporting to
 * fightPos, and Skill_3_Attack leads into a timed laser and then back to Idle. The static
 * hadSoldier and DeadPos values record whether the unit is out of the pool and where it last died,
 * and Resume reads DeadPos. OnPopObj must fetch skill_Hero_Fighter_1 before any TeleOut completes,
 * because the completion handler reads its isUseSkill flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using other;
using so;
using Random = System.Random;
using data;
using skill;
using buff;
using UnityEngine.SceneManagement;
using item;
using TMPro;
using Enemy;
using plug;
using soldier;
using UnityEngine.EventSystems;

namespace hero
{
    public class Soldier_Fighter : BaseSoldier
    {
        /// <summary>
        /// Skill in slot 0 of the hero's skill manager, fetched on every pop. Its isUseSkill flag
        /// decides whether a finished TeleOut hides the body or teleports back in.
        /// </summary>
        private Skill_Hero_Fighter_1 skill_Hero_Fighter_1;

        private Damageable skill_1_Target;

        /// <summary>
        /// Point the laser fires from; it is handed to fightHeroLaser in SetDamageable.
        /// </summary>
        [SerializeField]
        private Transform shotPoint;

        public game.Bullet.FightHeroLaser fightHeroLaser;

        /// <summary>
        /// Alternates the block animation, so consecutive blocks switch between Skill_2_1 and
        /// Skill_2_2.
        /// </summary>
        private bool isSkill_2_1 = false;

        /// <summary>
        /// Level of the second skill, read in Talent_2_Check. Above 1 and above 4 it raises the
        /// block rate; above 5, kills and blocks each grant one JiYi point.
        /// </summary>
        private int skill_2_Level;

        /// <summary>
        /// Typed reference to the same object stored in soldierDamageable, kept so the block rate
        /// can be updated.
        /// </summary>
        private FighterSoldierDamageable fighterSoldierDamageable;

        public override SoldierType Type => SoldierType.Hero;

        public Hero_Fighter hero => BaseHero.Hero as Hero_Fighter;

        /// <summary>
        /// Set to true in OnPopObj and false in OnPushObj, so it shows whether a fighter is
        /// currently out of the pool.
        /// </summary>
        public static bool hadSoldier { get; private set; }

        /// <summary>
        /// Teleport destination, written by BornToPoint and SummonToPoint and read by TeleportIn
        /// and EndSkill_1.
        /// </summary>
        public Vector3 fightPos { get; private set; }

        /// <summary>
        /// Returns true for idle, walking, melee and both block states, so a block does not lock
        /// movement; teleport, skill 3 and death states return false.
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
                    case SoldierState.Skill_2_1:
                    case SoldierState.Skill_2_2:
                        return true;
                }
            }
        }

        /// <summary>
        /// Static, so the position written in OnDie is still there for Resume after this instance
        /// has returned to the pool.
        /// </summary>
        public static Vector3 DeadPos { get; set; }

        /// <summary>
        /// Builds a new Flag at the pool position, adds the one soldier and returns the first list
        /// entry; the result is null if that entry is not a Soldier_Fighter.
        /// </summary>
        public static Soldier_Fighter Load_Fighter(SoldierData data)
        {
            Flag flag = new Flag(ObjPool.poolPos, 0);
            //添加英雄士兵
            flag.AddSoldier(data);
            return flag.soldierList[0] as Soldier_Fighter;
        }

        protected override void SetDamageable()
        {
            fighterSoldierDamageable = new FighterSoldierDamageable( this  , this);
            soldierDamageable = fighterSoldierDamageable;
            // The damageable starts disabled and is re-enabled 1.5 s later, so the unit cannot be
            // hit straight after setup.
            soldierDamageable.Enable(false);
            this.DelayExecute(1.5f, () =>
            {
                soldierDamageable.Enable(true);
            });
            // Must run after fighterSoldierDamageable is assigned, because Talent_2_Check writes
            // the block rate into it.
            Talent_2_Check();
            fightHeroLaser.InitBullet(this, shotPoint);
        }

        protected override void SetAnimator()
        {
            animator = new Fighter_AnimController(this);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            skill_Hero_Fighter_1 = hero.skillManager.GetSkill(0) as Skill_Hero_Fighter_1;
            // Removing the listener before adding it keeps repeated pops from subscribing
            // OnKillEnemy twice.
            meleeDamager.OnKillDamageable.RemoveListener(OnKillEnemy);
            meleeDamager.OnKillDamageable.AddListener(OnKillEnemy);
            hadSoldier = true;
        }

        //天赋格挡
        private void Talent_2_Check()
        {
            //基础格挡率
            int blockRate = 20;
            // Index 1 of skill_Level is the second skill's level; this is where skill_2_Level is
            // set.
            skill_2_Level = LocalHeroDataDic.GetHeroData(hero.data.Name).skill_Level[1];
            Skill_Hero_Fighter_2_Data data = Class_Singleton<game.ResourcesDataManager>.Instance.GetSkillData("Skill_Hero_Fighter_2") as Skill_Hero_Fighter_2_Data;
            //增加额外格挡率
            if (skill_2_Level > 1)
            {
                // Example: at level 3 the rate is 20 + Level_1.blockRate; at level 5
                // Level_4.blockRate is added as well.
                blockRate += data.Level_1.blockRate;
            }
            if(skill_2_Level > 4)
            {
                blockRate += data.Level_4.blockRate;
            }
            //更新格挡率
            fighterSoldierDamageable.UpdateBlockRate(blockRate);
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            hadSoldier = false;
        }

        public void BornToPoint(Vector3 pos)
        {
            //出生特效播放
            FxPlayer.PlayFx("Fx_SoldierHeroBorn", pos);
            // The unit is parked at the pool position while the birth effect plays, and appears at
            // pos after 1.96 s.
            transform.position = ObjPool.poolPos;
            this.DelayExecute(1.96f, () =>
            {
                gameObject.SetActive(true);
                //出生时让模型选择到目标方向
                soldierMove.FaceToTarget(pos);
                soldierState = SoldierState.Idle;
                flag.FlagResetPos(pos);
                transform.position = pos;
                fightPos = pos;
            });
        }

        private void OnKillEnemy(Damageable damageable)
        {
            // A kill grants a JiYi point only above skill level 5, matching the same check in
            // BlockAttack.
            if(skill_2_Level > 5)
            {
                hero.AddJiYiPoint(1);
            }
        }
        public override void PlayATkAudioFx()
        {
            Hero_Audio_Fighter.Instance.Hero_Fighter_AtkFx.PlayClip();
        }

        public void BlockAttack()
        {
            // Picks whichever block state was not used last time before flipping the flag.
            soldierState = isSkill_2_1 ? SoldierState.Skill_2_2 : SoldierState.Skill_2_1;
            Hero_Audio_Fighter.Instance.Hero_Fighter_BlockFx.PlayClip();
            isSkill_2_1 = !isSkill_2_1;
            if (skill_2_Level > 5)
            {
                hero.AddJiYiPoint(1);
            }
        }

        public void Resume()
        {
            SummonToPoint(DeadPos);
        }

        /// <summary>
        /// Only aims and enters TeleOut; the move to pos happens when that animation completes and
        /// TeleportIn runs.
        /// </summary>
        public void SummonToPoint(Vector3 pos)
        {
            //出生时让模型选择到目标方向
            soldierMove.FaceToTarget(pos);
            meleeDamager.SoldierRemoveTaunt();
            fightPos = pos;
            soldierState = SoldierState.TeleOut;
        }

        private void TeleportIn()
        {
            // Without a flag the unit stays where it is and its state is not changed.
            if (flag == null)
            {
                return;
            }
            flag.FlagResetPos(fightPos);
            this.transform.position = fightPos;
            soldierState = SoldierState.TeleIn;
        }

        public override void OnDie()
        {
            // Recorded before base.OnDie runs, so Resume can summon the unit back to the spot
            // where it fell.
            DeadPos = transform.position;
            Hero_Audio_Fighter.Instance.Hero_Fighter_Laser_Loop_Fx.StopClip();
            BaseHero_Audio.BaseHeroAudio.HeroMoveFx.PlayClip();
            base.OnDie();
            hero.HeroDead();
        }

        private void Skill_1_Trigger()
        {

        }

        /// <summary>
        /// 技能1
        /// </summary>
        public void StartSkill_1()
        {
            // Setting isUseSkill makes the TeleOut completion hide the body instead of teleporting
            // back, which keeps the hero away for the skill's duration.
            DisableCharacter(true);
            meleeDamager.SoldierRemoveTaunt();
            //免疫变身技能
            soldierState = SoldierState.TeleOut;
            skill_Hero_Fighter_1.isUseSkill = true;
        }

        public void EndSkill_1()
        {
            // Reappears at fightPos, the last position set by a birth or summon, and plays the
            // TeleIn animation.
            ShowBody();
            DisableCharacter(false);
            skill_Hero_Fighter_1.isUseSkill = false;
            soldierMove.FaceToTarget(fightPos);
            TeleportIn();
        }

        public void UseSkill3()
        {
            // The unit is made invulnerable, freed of controllers and disabled for the whole
            // laser; the Skill_3_Trigger completion reverses each of these.
            DisableCharacter(true);
            meleeDamager.SoldierRemoveTaunt();
            soldierState = SoldierState.Skill_3_Attack;
            soldierMove.FaceToTarget(GameCursor.worldPosition);
            soldierDamageable.SetInvulnerability(true);
            StatusContainer.RemoveController(true);
            soldierDamageable.Enable(false);
        }

        private void PlaySkill_3_Audio()
        {
            Hero_Audio_Fighter.Instance.Hero_Fighter_Laser_StartFx.PlayClip();
        }

        private void Skill_3_Trigger()
        {
            Hero_Audio_Fighter.Instance.Hero_Fighter_Laser_Loop_Fx.PlayClip();
            // shootTime is both the number of JiYi points spent and the firing time in seconds.
            // Example: with laser level 6 and 4 points, it fires for 4 s and the end sound plays
            // at 2.97 s; at level 5 or below it is always 3.
            int shootTime = fightHeroLaser.level > 5 ? hero.JiYiPoint : 3;
            hero.UseJiYiPoint(shootTime);
            fightHeroLaser.ShotLaser(shootTime);
            this.DelayExecute(shootTime, () =>
            {
                fightHeroLaser.FinishBullet();
                soldierState = SoldierState.Skill_3_Trigger;
            });
            // The end sound starts 1.03 s before the laser finishes, so it overlaps the tail of
            // the beam.
            this.DelayExecute(shootTime - 1.03f, () =>
            {
                Hero_Audio_Fighter.Instance.Hero_Fighter_Laser_EndFx.PlayClip();
            });
        }

        private void PlaySkill_3_Complete()
        {
            Hero_Audio_Fighter.Instance.Hero_Fighter_Laser_Loop_Fx.StopClip();
        }

        public override void AnimatorStateEnter()
        {
            switch (soldierState)
            {
                case SoldierState.Melee_Atk:
                    meleeDamager.EnterAttackState();
                    break;
                case SoldierState.TeleOut:
                    BaseHero_Audio.BaseHeroAudio.HeroMoveFx.PlayClip();
                    // Skill input is blocked while the hero teleports out and is re-enabled when
                    // TeleOut completes.
                    Class_Singleton<HeroSkill_InputAction>.Instance.Enable(false);
                    soldierDamageable.SetInvulnerability(true);
                    StatusContainer.RemoveController(true);
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (soldierState)
            {
                case SoldierState.Melee_Atk:
                    soldierState = SoldierState.Idle;
                    break;
                case SoldierState.TeleOut:
                    Class_Singleton<HeroSkill_InputAction>.Instance.Enable(true);
                    // While skill 1 is active, the hero stays hidden until EndSkill_1 brings it
                    // back.
                    if (skill_Hero_Fighter_1.isUseSkill)
                    {
                        meleeDamager.SoldierRemoveTaunt();
                        HideBody();
                    }
                    else
                    {
                        TeleportIn();
                    }
                    break;
                case SoldierState.TeleIn:
                case SoldierState.Skill_1:
                    // Invulnerability and controller removal, switched on at TeleOut, are lifted
                    // only once the arrival animation ends.
                    soldierDamageable.SetInvulnerability(false);
                    StatusContainer.RemoveController(false);
                    break;
                case SoldierState.Skill_3_Attack:
                    soldierState = SoldierState.Skill_3_Idle;
                    break;
                case SoldierState.Skill_3_Trigger:
                    soldierState = SoldierState.Idle;
                    soldierDamageable.SetInvulnerability(false);
                    StatusContainer.RemoveController(false);
                    soldierDamageable.Enable(true);
                    DisableCharacter(false);
                    break;
                case SoldierState.Dead:
                    // The dead unit goes back to the pool only after its death animation has
                    // finished.
                    ReleaseObj();
                    break;
            }
        }
    }
}
