/*
 * Defines four map-4 enemies and a dancer animation map. The blade boss's skill sends waves of
 * range damage outward from a landing point. In crazy mode each direction re-schedules itself
 * every state_1_Interval until the next expected point falls within 0.1 of RealPos. The dancer
 * ramps its extra move speed through three chained tweens and switches walk states as it gets
 * faster. The titan's skill deals a share of a soldier's max HP. The wizard roots enemies or
 * soldiers with mirrors. The red knight hits every soldier in a box. The blade and wizard bosses
 * store themselves in static Instance fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using data;
using game;
using game.manager;
using item;
using other;
using plug;
using so;
using timeline;
using ui;

namespace Enemy
{
    //小蘑菇将军
    public class Enemy_Map_4_MushBlade : Map_4_Boss
    {
        /// <summary>
        /// Set in ComponentInit, so it holds the most recently initialised blade boss.
        /// </summary>
        public static Enemy_Map_4_MushBlade Instance;
        
        protected override void ComponentInit()
        {
            base.ComponentInit();
            Instance = this;
        }

        /// <summary>
        /// Blade damage settings: the non-crazy single-step overload of CauseDamage uses
        /// bladeDamager_1 (built from parameter 1). The crazy, path-following overload uses
        /// bladeDamager_2 (built from parameter 2).
        /// </summary>
        [SerializeField] private DamagerParameter damagerParameter_1;
        private SkillCauseDamager bladeDamager_1;
        [SerializeField] private DamagerParameter damagerParameter_2;
        private SkillCauseDamager bladeDamager_2;
        protected override void SetEnemyDamager()
        {
            base.SetEnemyDamager();
            bladeDamager_1 = new SkillCauseDamager(damagerParameter_1);
            bladeDamager_2 = new SkillCauseDamager(damagerParameter_2);
        }

        /// <summary>
        /// Spacing between successive blade hits, number of hit pairs in the non-crazy skill, and
        /// the delay between steps.
        /// </summary>
        [SerializeField] private float state_1_distance=5;
        [SerializeField] private int state_1_Count=5;
        [SerializeField] private float state_1_Interval=5;
        [SerializeField] private FxAudioSourceClip bladeClip;
        /// <summary>
        /// Limits the blade clip to one play when several hits land in the same instant; it is
        /// cleared again 0.02 seconds after playing.
        /// </summary>
        private bool playedClip;

        /// <summary>
        /// In level mode the boss faces right at birth, then turns left one second later; challenge
        /// mode keeps the facing left by the base call.
        /// </summary>
        public override void BornLock()
        {
            base.BornLock();
            if (!GameManager.IsChallenge) //关卡
            {
                enemyMoveable.FaceToTarget((Vector2)new Vector3(999,0));
                this.DelayExecute(1, () =>
                {
                    enemyMoveable.FaceToTarget((Vector2)new Vector3(-999,0));
                });
            }
        }

        /// <summary>
        /// Polls until isSkillCanUse is true, then plays the skill audio and enters Skill. Complete
        /// calls this again after the cooldown, which closes the skill loop.
        /// </summary>
        protected override void WaitUseSkill1()
        {
            this.WaitExecute( () => isSkillCanUse, () =>
            {
                PlaySkillAudioFx();
                enemyState = EnemyState.Skill;
            });
        }

        public override void PlaySkillAudioFx()
        {
            Level_Audio_Level_4_5.Instance.Level_4_5_Boss_Blade_SkillFx.PlayClip();
        }

        /// <summary>
        /// Crazy mode runs blades along the current path and two other named paths; otherwise only
        /// the fixed-count symmetric pattern runs.
        /// </summary>
        protected override void SkillTrigger()
        {
            if (isCrazy)
            {
                CrazyBlade();
            }
            else
            {
                NormalBlade();
            }
        }

        private void NormalBlade()
        {
            //找到落脚点
            Vector3 startPos = FindPathHitPos();
            // Each loop step hits both sides at ±(state_1_Count − index) × state_1_distance. For
            // example, with the defaults 5 and 5 and index 1, the pair lands at +20 and −20. Both
            // hits in a step use the same startPos.
            this.LoopDelayExecute(state_1_Interval, state_1_Count, (index) =>
            {
                int k = state_1_Count - index;
                CauseDamage(startPos, k * state_1_distance ); 
                CauseDamage(startPos, -k * state_1_distance );
            });
            // Runs right away rather than after the loop, so the cooldown is timed from the
            // skill's start while the delayed hits are still landing.
            Complete();
        }
        
         

        /// <summary>
        /// Both other-path blades start at point 3 of their path. Only Path_1 passes previousEnd =
        /// 1, which goes to its forward direction.
        /// </summary>
        private void CrazyBlade()
        {
            //找到落脚点
            Vector3 startPos = FindPathHitPos();
            //当前路径
            CurrentPathBlade(startPos);
            //对面路径1
            TargetPathBlade("Path_0");
            //对面路径2
            TargetPathBlade("Path_1",1);

            // As in the non-crazy skill, the cooldown starts immediately; the self-repeating blade
            // chains keep running on their own.
            Complete();
        }

        //当前路径
        private void CurrentPathBlade(Vector3 startPos)
        {
            // Cleared so the first hit of this blade pair plays the clip even if an earlier burst
            // left the flag set.
            playedClip = false; 
            //这里区分开是因为要单独分配PathID
            //通过PathID找到指定的向量组,再通过currentIndex找到对应方向上的索引
            CauseDamage(startPos, state_1_distance, 1, this.PathID, this.nextIndex);
            // The negative distance makes this chain grow in the opposite direction from the one
            // above.
            CauseDamage(startPos, -state_1_distance, 1, this.PathID, this.curIndex);
        }
        
        //对面路径
        private void TargetPathBlade(string pathId, int previousEnd=0)
        {
            //通过PathManager组件找到指定的向量组
            List<Vector3> pathPoints = PathManager.Instance.GetPath(pathId);
            // Requires the named path to have at least four points, since point 3 is read below.
            playedClip = false; 
            //通过pathId找到指定的向量组,再通过索引找到对应方向上的索引
            CauseDamage(pathPoints[3]+new Vector3(0,-1), state_1_distance, 1, pathId , 4, previousEnd);
            CauseDamage(pathPoints[3]+new Vector3(0,-1), -state_1_distance, 1, pathId , 3, 0);
        }
        /// <summary>
        /// 有向量组(pathId)的情况下, 判断当前怪物位置与紧接着的一段距离是否相同,相同则继续造成伤害
        /// </summary>
        /// <param name="start">初始位置</param>
        /// <param name="distance">下一段距离</param>
        /// <param name="count">计数次数</param>
        /// <param name="pathId">向量组Id</param>
        /// <param name="index">哪个方向(0/1)</param>
        /// <param name="previousEnd">对面路径第二条路线上,对面的第一条线路的终点位置</param>
        private void CauseDamage(Vector3 start, float distance, int count, string pathId, int index, int previousEnd=0)
        {
            // The step number `count` scales the distance, so the wave moves one more
            // state_1_distance each call. For example, with distance 5, step 3 asks GetExpectPos
            // for 15 units along the path.
            Vector3 curPos = GetExpectPos(distance * count, start, pathId, index, previousEnd);
            // The chain stops as soon as the expected point is not more than 0.1 from RealPos by
            // DisLongerThan; no other stop condition exists here.
            if (curPos.DisLongerThan( RealPos, 0.1f))
            {
                enemyDamager.SkillCauseRangeDamage(bladeDamager_2, curPos);
                if (!playedClip)
                {
                    this.bladeClip.PlayClip();
                    playedClip = true;
                    // Reset shortly after playing, so hits in the same moment share one clip but
                    // the next step plays again.
                    this.DelayExecute(0.02f, () => { playedClip = false; });
                }
                FxPlayer.PlayFx("Fx_KnightBoss_Skill_2", curPos);
                // Re-schedules itself with count + 1, producing the next, farther hit after
                // state_1_Interval; start, direction and path stay fixed for the whole chain.
                this.DelayExecute(state_1_Interval, () => CauseDamage(start, distance, count + 1, pathId, index, previousEnd)); 
            }
        }

        /// <summary>
        /// Non-crazy single hit: hits one point at the given signed distance from start using
        /// bladeDamager_1 and the non-crazy effect, with no repeat.
        /// </summary>
        private void CauseDamage(Vector3 start, float distance)
        {
            
            // Skips the hit entirely if the point is within 0.1 of the boss itself by
            // DisLongerThan.
            Vector3 curPos = GetExpectPos(distance,start);
            if (curPos.DisLongerThan( RealPos, 0.1f))
            {
                enemyDamager.SkillCauseRangeDamage(bladeDamager_1, curPos);
                if (!playedClip)
                {
                    this.bladeClip.PlayClip();
                    playedClip = true;
                    this.DelayExecute(0.02f, () => { playedClip = false; });
                }
                FxPlayer.PlayFx("Fx_KnightBoss_Skill", curPos);
            }
        }
       

        /// <summary>
        /// Waits skill_1_SkillCd seconds and then re-enters the wait for the next skill use.
        /// </summary>
        private void Complete()
        {
            this.DelayExecute(skill_1_SkillCd, () =>
            {
                WaitUseSkill1();
            });
        }

        /// <summary>
        /// In level mode, a non-crazy death is handed to Level_4_5_Boss when it exists. A crazy
        /// death, or one with no level boss, plays the death audio and camera effect and hides the
        /// boss HP bar. In challenge mode it uses the explosion effect and reports the boss death.
        /// </summary>
        public override void OnDie()
        {
            base.OnDie();
            if (!GameManager.IsChallenge) //关卡
            { 
                if (!isCrazy && Level_4_5_Boss.Instance != null) {
                    Level_4_5_Boss.Instance.BladeDieFirst(this);    
                }
                else
                {
                    Level_Audio_Level_4_5.Instance.Level_4_5_Boss_Dead_2_Fx.PlayClip();
                    DeathEffect.Load()
                        .SetDeadFxWithCamera(this);
                    if (GameUi_Map4_BossHpBarPanel.Instance != null)
                    {
                        GameUi_Map4_BossHpBarPanel.Instance.PanelHide();
                    }
                }
                
                
            }else //挑战
            {
                ExplotionDeathEffect.Load().SetDeadFx(this, null);
                if (Level_4_5_Challenge_GameShow.level_4_5_Challenge != null)
                {
                    Level_4_5_Challenge_GameShow.level_4_5_Challenge.BossEnemyDead();
                }
            }
        }
    }

    //舞娘
    public class Enemy_Map_4_MushDancer : InfantryEnemy
    {
        /// <summary>
        /// Duration and target extra speed for each of the three acceleration stages; each stage
        /// tween runs for its own time.
        /// </summary>
        [SerializeField] public float stage_1_time = 1.5f;
        [SerializeField] public float stage_1_Speed = 1.5f;
        [SerializeField] public float stage_2_time = 1.5f;
        [SerializeField] public float stage_2_Speed = 1.5f;
        [SerializeField] public float stage_3_time = 1.5f;
        [SerializeField] public float stage_3_Speed = 1.5f;
         
        protected override void SetAnimator()
        {
            base.animator = new Enemy_Map_4_MushDancer_AnimController(this);
        }

        /// <summary>
        /// Speed thresholds are cumulative sums of the stage speeds. With the defaults 1.5 each,
        /// Walk_2 starts at a Speed of 3.0 and Walk_3 at 4.5.
        /// </summary>
        private float change_State_3_Speed => stage_1_Speed + stage_2_Speed + stage_3_Speed; //加速度改变状态3的判定值
        
        private float change_State_2_Speed => stage_1_Speed + stage_2_Speed; //加速度改变状态2的判定值

        /// <summary>
        /// Rebuilds the speed tweens and zeroes the extra speed each time the object is taken from
        /// the pool.
        /// </summary>
        public override void OnPopObj()
        {
            base.OnPopObj();
            ClearSpeed();
        }

        private float currentExtraSpeed_1 = 0;
        private float currentExtraSpeed_2 = 0;
        private float currentExtraSpeed_3 = 0;
        
        private TweenerCore<float, float, FloatOptions> doTween_1;
        private TweenerCore<float, float, FloatOptions> doTween_2;
        private TweenerCore<float, float, FloatOptions> doTween_3;

        /// <summary>
        /// Total extra speed from all three stages; it is written into moveSpeed.ExtraValue on each
        /// untaunted state check.
        /// </summary>
        private float extraSpeed => currentExtraSpeed_1 + currentExtraSpeed_2 + currentExtraSpeed_3;

        protected override void CheckEnemyState()
        {
            // Unstoppable is added while the speed is above the top threshold and the state is not
            // yet Walk_3; it is removed once the speed is back at or below that threshold.
            if (enemyState != EnemyState.Walk_3 && enemyMoveable.Speed > change_State_3_Speed)
            {
                StatusContainer.AddSpecialState(StateType.Unstoppable);
            }else if (enemyMoveable.Speed <= change_State_3_Speed)
            {
                StatusContainer.RemoveSpecialState(StateType.Unstoppable);
            }
            // When taunted, the dancer faces the taunt source. It goes idle if it cannot attack,
            // is on cooldown, or the soldier is still walking to it. It melees only while the
            // soldier is in its attack animation; otherwise the state is left unchanged.
            if (enemyDamageable.isBlocking)//被嘲讽则攻击嘲讽来源
            {
                soldier.BaseSoldier tauntSoldier = enemyDamageable.tauntSoldier;
                enemyMoveable.FaceToTarget(enemyDamageable.tauntSoldier.FeetPos);
                if (enemyDamager.CantAtk || enemyDamager.isAtkCd|| tauntSoldier.soldierState == soldier.SoldierState.WalkToEnemy) //条件不满足不攻击
                {
                    enemyState = EnemyState.Idle;
                    return;
                }
                
                if (tauntSoldier.isInAtkAnim) //嘲讽士兵处于攻击动画时
                {
                    fxPos = tauntSoldier.CenterPos;
                    enemyState = EnemyState.Melee_Atk;
                    return;
                }
            }
            else
            {
                // Speed changes apply only while not taunted; the walk state is then chosen from
                // the resulting Speed, or Idle if movement is locked.
                enemyMoveable.moveSpeed.ExtraValue = extraSpeed;
                // With no waypoints left the state is left as it is.
                if (wayPoints.Count > 0)
                {
                    enemyState = enemyMoveable.LockMove ? EnemyState.Idle : GetWalkState();
                }
            }
        }

        /// <summary>
        /// Checks the higher threshold first so Walk_3 wins when both apply. For example, with the
        /// default thresholds, a Speed of 3.2 gives Walk_2 and 4.5 gives Walk_3.
        /// </summary>
        private EnemyState GetWalkState()
        {
            if (enemyMoveable.Speed >= change_State_3_Speed)
            {
                return EnemyState.Walk_3;
            }
            if (enemyMoveable.Speed >= change_State_2_Speed)
            {
                return EnemyState.Walk_2;
            }
            else
            {
                return EnemyState.Walk;
            }
        }

        /// <summary>
        /// Stage 1 finishing starts stage 2 and hooks stage 3 to stage 2's completion, forming a
        /// chain of tweens 1 → 2 → 3.
        /// </summary>
        private void Walk_1_Complete()
        {
           doTween_2.Restart(true);
           doTween_2.OnComplete(Walk_2_Complete);
        }

        private void Walk_2_Complete()
        {
            doTween_3.Restart(true);
        }

        /// <summary>
        /// Kills any live tweens, builds three paused linear tweens toward each stage's speed,
        /// zeroes the current extras, and links only tween 1's completion; tween 2's link is set
        /// when tween 1 completes. With the defaults, the full ramp reaches +4.5 after 4.5 seconds,
        /// for example +1.5 after the first 1.5 seconds.
        /// </summary>
        private void ClearSpeed()
        {
            if (doTween_1 != null && doTween_1.IsActive()) doTween_1.Kill();
            if (doTween_2 != null && doTween_2.IsActive()) doTween_2.Kill();
            if (doTween_3 != null && doTween_3.IsActive()) doTween_3.Kill();
            doTween_1 = DOTween.To(() => currentExtraSpeed_1, x => currentExtraSpeed_1 = x, 
                stage_1_Speed, stage_1_time)
                .SetEase(Ease.Linear);
            
            doTween_2 = DOTween.To(() => currentExtraSpeed_2, x => currentExtraSpeed_2 = x, 
                    stage_2_Speed, stage_2_time)
                .SetEase(Ease.Linear);
            
            doTween_3 = DOTween.To(() => currentExtraSpeed_3, x => currentExtraSpeed_3 = x, 
                    stage_3_Speed, stage_3_time)
                .SetEase(Ease.Linear);
                
            doTween_1.Pause();
            doTween_2.Pause();
            doTween_3.Pause();
            
            currentExtraSpeed_1 = 0;
            currentExtraSpeed_2 = 0;
            currentExtraSpeed_3 = 0;
            doTween_1.OnComplete(Walk_1_Complete);
        }
        
        //动画动作状态机开始
        public override void AnimatorStateEnter()
        {
            // Entering any state other than a walk resets the ramp, so an attack or idle makes the
            // dancer start accelerating from zero again.
            switch (enemyState)
            {
                case EnemyState.Walk:
                case EnemyState.Walk_2:
                case EnemyState.Walk_3:
                    break;
                default:
                     ClearSpeed();
                    break;
            }
            switch (enemyState)
            {
                // Only Walk restarts the ramp; Walk_2 and Walk_3 leave the running tweens
                // untouched so the speed keeps rising.
                case EnemyState.Walk:
                     doTween_1.Restart(true);
                    break;
                case EnemyState.Melee_Atk:
                case EnemyState.Bone_Melee_Atk:
                     enemyDamager.EnterAttackState();
                     break;
            }
        }

        //动画动作状态机结束
        public override void AnimatorStateComplete()
        {
            // Attack and bone states return to Idle, Skill runs its completion hook before Idle,
            // and Dead finishes the death; other states keep looping.
            switch (enemyState)
            {
                case EnemyState.Melee_Atk: 
                case EnemyState.Ranged_Atk:
                case EnemyState.Bone_Melee_Atk:
                case EnemyState.Bone_Break:
                    enemyState = EnemyState.Idle;
                    break;
                case EnemyState.Skill:
                    OnSkillAnimComplete();
                    enemyState = EnemyState.Idle;
                    break;
                case EnemyState.Dead:
                    OnDeadAnimComplete();
                    break;
            }
        }
    }

    public class Enemy_Map_4_MushDancer_AnimController : EnemyAnimController
    {
        public Enemy_Map_4_MushDancer_AnimController(Enemy_Map_4_MushDancer enemy) : base(enemy)
        {
        }
        /// <summary>
        /// Maps each EnemyState to an animator state hash. The three walk states use separate form
        /// animations, and Bone_Idle reuses the normal idle state.
        /// </summary>
        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>()
            {
                {(int)EnemyState.Idle, AnimaHash.state_Idle},
                {(int)EnemyState.Melee_Atk, AnimaHash.state_MeleeAtk},
                {(int)EnemyState.Walk, AnimaHash.state_Form_1_Walk},
                {(int)EnemyState.Walk_2, AnimaHash.state_Form_2_Walk},
                {(int)EnemyState.Walk_3, AnimaHash.state_Form_3_Walk},
                {(int)EnemyState.Ranged_Atk, AnimaHash.state_RangedAtk},
                {(int)EnemyState.Skill, AnimaHash.state_Skill},
                {(int)EnemyState.Dead, AnimaHash.state_Dead},
                {(int)EnemyState.Bone_Idle, AnimaHash.state_Idle},
            };
        }
    }

    //巨型蘑菇怪
    public class Enemy_Map_4_MushTitan : InfantryEnemy, BossEnemy
    {
        /// <summary>
        /// Set before base.Awake, so it is already assigned while the base class initialises.
        /// </summary>
        public static Enemy_Map_4_MushTitan mushTitan;
        
        [SerializeField] private SpriteRenderer bodySp;
    
        protected override void Awake()
        {
            mushTitan = this;
            base.Awake();
        }

        /// <summary>
        /// Empty override, so no editor-driven HP is applied to the titan.
        /// </summary>
        public override void SetHpByEditor()
        {
            
        }
        /// <summary>
        /// Sets the fraction of the soldier's max HP dealt by SkillTrigger; 0.2 by default.
        /// </summary>
        public void SetHitDamage(float damageRate)
        {
            hitMaxHp = damageRate;
        }

        protected override void SetAnimator()
        {
            animator = new Map_4_MushTitan_EnemyAnimController(this);
        }

        protected override void SetEnemyDamageable()
        {
             // The new damageable is disabled and Unstoppable is added at frame end, after the
             // rest of initialisation has run.
             enemyDamageable = new Enemy_MushTitanDamageable(this);
             this.FrameEndExecute(()=>{
                 enemyDamageable.Enable(false);
                 StatusContainer.AddSpecialState(StateType.Unstoppable);
             });
        }

        protected override void SetEnemyMove()
        {
            base.SetEnemyMove();
            // Lets the titan's speed drop to zero, which StartMove and EndMove rely on when
            // toggling zero move speed.
            enemyMoveable.minSpeed = 0;
        }

        private float hitMaxHp=0.2f;
        /// <summary>
        /// The skill may start only while the titan is alive and in Idle or Walk.
        /// </summary>
        public bool isSkillCanUse
        {
            get
            {
                if (enemyDamageable.isAlive)
                {
                    EnemyState[] states = {EnemyState.Idle, EnemyState.Walk};
                    return states.Contains(enemyState);
                }
                return false;
            }
        }

        private void StartMove()
        {
            enemyMoveable.SetMoveSpeedZero(false);
        }
        
        private void EndMove()
        {
            enemyMoveable.SetMoveSpeedZero(true);
        }

        /// <summary>
        /// Hits every target returned near the feet with the range argument 4, rather than a single
        /// target.
        /// </summary>
        protected override void Attack()
        {
            foreach (var target in this.enemyDamager.normalCauseDamager
                         .FindAttackTargets(this.FeetPos,4))
            {
                enemyDamager.NormalCauseDamage(target);
            }
        }

        /// <summary>
        /// Forces the Skill state from outside, regardless of isSkillCanUse.
        /// </summary>
        public void CheckHit()
        {
            enemyState = EnemyState.Skill;
        }

        protected override void SkillTrigger()
        {
            // Damage is the fraction of that soldier's max HP, truncated to an integer. For
            // example, MaxHp 1000 × 0.2 gives 200.
            int damage = (int)(soldier.Soldier_MushTitan.mushTitan.soldierDamageable.MaxHp * hitMaxHp);
            // Defence is ignored only for this hit and then restored, so normal attacks still
            // respect defence. The soldier is put into Trigger before the damage lands.
            enemyDamager.normalCauseDamager.isIgnoreDef = true;
            soldier.Soldier_MushTitan.mushTitan.ChangeState(soldier.SoldierState.Trigger);
            enemyDamager.RealCauseDamage(soldier.Soldier_MushTitan.mushTitan.soldierDamageable, damage);
            enemyDamager.normalCauseDamager.isIgnoreDef = false;
        }
        
        public override void PlayATkAudioFx()
        {
            Level_Audio_Level_4_4.Instance.Level_4_4_Soldier_Titan_Hit_Fx.PlayClip();
        }

        public override void PlaySkillAudioFx()
        {
            Level_Audio_Level_4_4.Instance.Level_4_4_Soldier_Titan_Hit_GroundFx.PlayClip();
        }
        
        /// <summary>
        /// Pauses the timeline and kills all enemies. Six seconds later the level boss ends, and
        /// three seconds after that the game ends, nine seconds in total.
        /// </summary>
        public override void OnDie()
        {
            base.OnDie();
            TimelineManager.Pause();
            EnemyManager.Instance.KillAllEnemy();
            GameShowController.Instance.DelayExecute( 6,  () =>
            {
                Level_4_4_BossMush.Instance.GameOver(); 
                GameShowController.Instance.DelayExecute(3, () =>
                {
                    GameShowController.Instance.GameOver();
                });
            });
        }
        public override void OnPopObj()
        {
            base.OnPopObj();
            // Disables the body's death effect each time the titan is reused from the pool.
            bodySize.DisableDeadFx(true);
        }

        //动画动作状态机结束
        public override void AnimatorStateComplete()
        {
            // Both Skill and Trigger return to Idle once their animation finishes.
            switch (enemyState)
            {
                case EnemyState.Melee_Atk: 
                case EnemyState.Ranged_Atk:
                case EnemyState.Bone_Melee_Atk:
                case EnemyState.Bone_Break:
                    enemyState = EnemyState.Idle;
                    break;
                case EnemyState.Skill:
                case EnemyState.Trigger:
                    enemyState = EnemyState.Idle;
                    break;
                case EnemyState.Dead:
                    OnDeadAnimComplete();
                    break;
            }
        }

        /// <summary>
        /// Empty override, so nothing extra happens on a death without an animation.
        /// </summary>
        protected override void DieWithOutAnim()
        {
        }
   
    }

    //法师
    public class Enemy_Map_4_MushWizard : Map_4_Boss
    {
        /// <summary>
        /// Set in ComponentInit, so it holds the most recently initialised wizard.
        /// </summary>
        public static Enemy_Map_4_MushWizard Instance;
        
        protected override void ComponentInit()
        {
            base.ComponentInit();
            Instance = this;
        }
    
        [SerializeField] private DamagerParameter enemyMirrorDamagerParameter;
        private SkillCauseDamager enemyMirrorDamager;
        [SerializeField] private DamagerParameter soldierDamagerParameter;
        private SkillCauseDamager soldierMirrorDamager;
        /// <summary>
        /// Does not call the base method. It builds the normal damager from TempParameter plus two
        /// mirror damagers, one for enemies and one for soldiers, and adds Unstoppable at frame
        /// end.
        /// </summary>
        protected override  void SetEnemyDamager()
        {
            soldier.DamagerRealize damagerRealize = new soldier.DamagerRealize(this,TempParameter.damagerParameter);
            enemyDamager = new Enemy_Damager(damagerRealize,this);
            enemyMirrorDamager = new SkillCauseDamager(enemyMirrorDamagerParameter);
            soldierMirrorDamager = new SkillCauseDamager(soldierDamagerParameter);
            this.FrameEndExecute(() =>
            {
                StatusContainer.AddSpecialState(StateType.Unstoppable);
            });
        }
        
        
        /// <summary>
        /// The skill also needs a valid mirror target for the current mode, so it is never used
        /// with nothing to root.
        /// </summary>
        protected override bool isSkillCanUse => base.isSkillCanUse && (CanFreezeEnemy() || CanFreezeSoldier());

        /// <summary>
        /// Mirror image of the blade boss: faces left at birth, then right after one second in
        /// level mode.
        /// </summary>
        public override void BornLock()
        {
            base.BornLock();
            if (!GameManager.IsChallenge) //关卡
            {
                enemyMoveable.FaceToTarget((Vector2)new Vector3(-999,0));
                this.DelayExecute(1, () =>
                {
                    enemyMoveable.FaceToTarget((Vector2)new Vector3(999,0));
                });
            }
        }

        protected override void OnUseSkill_1()
        {
            PlaySkillAudioFx();
            enemyState = EnemyState.Skill;
        }

        protected override void CheckEnemyState()
        {
           
            // Stays in Melee_Atk until the animation completion sets Idle, so the attack is not
            // interrupted by re-evaluation.
            if (enemyState == EnemyState.Melee_Atk) //攻击状态暂停逻辑
            {
                return;
            }
            if (enemyDamager.isAttackEnemy) //有可攻击对象
            {
                enemyState = enemyDamager.isAtkCd ? EnemyState.Idle : EnemyState.Melee_Atk; //冷却中则idle否则攻击
                return;
            }

           
            if (wayPoints.Count > 0) //还有路点
            {
                enemyState = enemyMoveable.LockMove ? EnemyState.Idle : EnemyState.Walk;
            }
        }

        /// <summary>
        /// With no target in range it only plays the effect one unit below targetAttackPos, facing
        /// it, and deals no damage. In crazy mode it also hits the second and third damageables
        /// when present, so up to three targets are hit.
        /// </summary>
        protected override void Attack()
        {
            if (!enemyDamager.isAttackEnemy) //没有可攻击人
            {
                //面对坐标
                bool isFaceLeft = enemyDamager.targetAttackPos.x < transform.position.x;
                FxPlayer
                    .PlayFx("Fx_HeadlessMage_Attack_1", enemyDamager.targetAttackPos - new Vector3(0,1,0))
                    .FlipX(isFaceLeft);
                return;
            }
            if (isCrazy && this.enemyDamager.Damageables.Count>2)
            {
                var damageable = this.enemyDamager.Damageables[2];
                bool isFaceLeft = damageable.go.FeetPos.x < FeetPos.x;
                FxPlayer.PlayFx("Fx_HeadlessMage_Attack_1", damageable.go.FeetPos).FlipX(isFaceLeft);
                this.enemyDamager.NormalCauseDamage(damageable);
            }

            if (isCrazy && this.enemyDamager.Damageables.Count > 1)
            {
                var damageable = this.enemyDamager.Damageables[1];
                bool isFaceLeft = damageable.go.FeetPos.x < FeetPos.x;
                FxPlayer.PlayFx("Fx_HeadlessMage_Attack_1", damageable.go.FeetPos).FlipX(isFaceLeft);
                this.enemyDamager.NormalCauseDamage(damageable);
            }
            
            // The first damageable is always hit when a target is in range.
            var target = this.enemyDamager.Damageables[0];
            //面对碰撞体
            bool isFaceLeft2 = target.go.FeetPos.x < FeetPos.x;
            FxPlayer.PlayFx("Fx_HeadlessMage_Attack_1", target.go.FeetPos).FlipX(isFaceLeft2);
            //被攻击对象当前位置
            this.enemyDamager.NormalCauseDamage(target);
        }

        protected override void SkillTrigger()
        {  
            if (isCrazy) CrazySkill();
            else NormalSkill();
        }

        /// <summary>
        /// Only non-boss enemies are rooted. Bosses still use up an index, so they count toward
        /// MaxTargetNum.
        /// </summary>
        private void NormalSkill()
        {
            //范围内所有怪物
            List<Damageable> damageables = enemyMirrorDamager.FindAttackTargets(FeetPos);
            // The loop stops at whichever is smaller, the number found or the parameter's
            // MaxTargetNum.
            for (int index = 0; index < damageables.Count && index < enemyMirrorDamagerParameter.MaxTargetNum; index++)
            {
                if (!(damageables[index].go is BossEnemy))
                {
                    WizardMirror.Load().RootEnemy(damageables[index].go as BaseEnemy);
                }
            }
        }
        
        /// <summary>
        /// Crazy mode roots up to MaxTargetNum soldiers; each mirror is given soldierMirrorDamager.
        /// </summary>
        private void CrazySkill()
        {
            List<Damageable> damageables = soldierMirrorDamager.FindAttackTargets(FeetPos);
            for (int index = 0; index < damageables.Count && index < soldierDamagerParameter.MaxTargetNum; index++)
            {
                CrazyWizardMirror.LoadCrazyWizardMirror().RootSoldier(damageables[index].go as soldier.BaseSoldier,soldierMirrorDamager);
            }
        }

        /// <summary>
        /// Same branching as the blade boss's death, but without the death audio.
        /// </summary>
        public override void OnDie()
        {
            base.OnDie();
            if (!GameManager.IsChallenge) //关卡
            {  
                if (!isCrazy && Level_4_5_Boss.Instance != null) {
                    Level_4_5_Boss.Instance.WizardDieFirst(this);    
                }
                else
                {
                    DeathEffect.Load().SetDeadFxWithCamera(this);
                    if (GameUi_Map4_BossHpBarPanel.Instance != null)
                    {
                        GameUi_Map4_BossHpBarPanel.Instance.PanelHide();
                    }
                }
            }
            else //挑战
            { 
                ExplotionDeathEffect.Load().SetDeadFx(this, null);
                if (Level_4_5_Challenge_GameShow.level_4_5_Challenge != null)
                {
                    Level_4_5_Challenge_GameShow.level_4_5_Challenge.BossEnemyDead();
                }
            }
        }

        #region 检测目标

        /// <summary>
        /// True only in non-crazy mode and only if at least one non-boss enemy is in range.
        /// </summary>
        private bool CanFreezeEnemy()
        {
            if (isCrazy) return false;
            //范围内所有怪物
            List<Damageable> damageables = enemyMirrorDamager.FindAttackTargets(FeetPos);
            foreach (var damageable in damageables)
            {
                if (!(damageable.go is BossEnemy)) return true;
            }
            return false;
        }

        /// <summary>
        /// True only in crazy mode and only if any soldier is in range.
        /// </summary>
        private bool CanFreezeSoldier()
        {
            if (!isCrazy) return false;
            //范围内所有士兵
            List<Damageable> damageables = soldierMirrorDamager.FindAttackTargets(FeetPos);
            return damageables.Count > 0;
        }
        #endregion

        //动画动作状态机结束
        public override void AnimatorStateComplete()
        {
            // Branches on the boss state, not enemyState. Finishing either skill removes
            // Buff_UndyingRage, dead states finish the death, and attacks return to Idle.
            switch (CurState)
            {
                case Map_4_Boss_State.Skill_1:
                case Map_4_Boss_State.Skill_2:
                    this.buffable.RemoveUnstackableBuff<other.Buff_UndyingRage>(); 
                    break;
                case Map_4_Boss_State.Dead_1:
                case Map_4_Boss_State.Dead_2:
                    OnDeadAnimComplete();
                    break;
                case Map_4_Boss_State.Attack_1:
                case Map_4_Boss_State.Attack_2:
                    enemyState = EnemyState.Idle;
                    break;
            }
        }
    }
    
    
    //红袍骑士
    public class Enemy_Map_4_RedKnight : Enemy_Map_4_Knight
    {
        [SerializeField] private Transform fightPos;
        protected override void Attack()
        {
            // Damages every soldier collider in a 6.5 × 4 box centred on fightPos, playing a
            // randomly flipped slash effect at fxPos for each.
            foreach (var target in enemyDamager.FindBoxAllCollider<soldier.BaseSoldier>(fightPos.position, new Vector2(6.5f, 4)))
            {
                FxPlayer.PlayFx("Fx_Slash", fxPos)?.RandomFlipX();
                enemyDamager.NormalCauseDamage(target.soldierDamageable);
            }
        }
    }
}
