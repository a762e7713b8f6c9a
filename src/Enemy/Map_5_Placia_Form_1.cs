/*
 * Runs the first form of a boss with a melee attack and three skills, each on its own timer chain
 * that OnPopObj starts after a first-use delay. Each chain polls until the boss is idle or walking
 * and its own condition holds, then switches the animation state. The animator callbacks move
 * skills 1 and 3 through Enter, Loop and Trigger phases and start or stop their looping audio.
 * Skill 1 locks the nearest tower keeper and some random others with linked control objects. Skill
 * 3 summons a shadow object. Skill 2 hits a line of points ahead of the boss. ShadowBreak stuns
 * the boss if it is hit during the Enter or Loop phase of skill 1 or 3 and cancels that skill's
 * controls or shadow. The shared towerControlls list and the shadowFran reference are cleared by
 * the cooldown and clear methods.
 */
namespace Enemy
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    
    public class Map_5_Placia_Form_1 : Enemy.InfantryEnemy, IPlayerLight, so.BossEnemy
    {
        /// <summary>
        /// Keeps the blade clip from stacking: once it plays, this stays true for 0.02 s, so damage
        /// points in that window stay silent.
        /// </summary>
        private System.Boolean playedClip;
        
        [SerializeField]
        private System.Single skill_1_firstUseCd;
        
        [SerializeField]
        private data.FxAudioSourceClip bladeClip;
        
        [SerializeField]
        private System.Single skill_1_Cd;
        
        /// <summary>
        /// Seconds spent in Skill_1_Loop before Stage_1_Trigger's timer moves to Skill_1_Trigger.
        /// </summary>
        [SerializeField]
        private System.Single skill_1_Stage_Time;
        
        [SerializeField]
        private plug.DamagerParameter skillDamagerParameter;
        
        private plug.SkillCauseDamager skillDamager;
        
        private item.TowerPickableKeeper towerPickableKeeper;
        
        [SerializeField]
        private UnityEngine.Transform shotPoint;
        
        /// <summary>
        /// Number of random keepers locked along with the chosen one; RandomKeeper adds one more
        /// below half health.
        /// </summary>
        [SerializeField]
        private System.Int32 skill_1_Count;
        
        /// <summary>
        /// Spacing between skill 2 hit points; SkillTrigger multiplies it by the step number.
        /// </summary>
        [SerializeField]
        private System.Single state_2_distance;
        
        /// <summary>
        /// Number of damage callbacks SkillTrigger asks LoopDelayExecute for.
        /// </summary>
        [SerializeField]
        private System.Int32 state_2_Count;
        
        [SerializeField]
        private System.Single state_2_Interval;
        
        [SerializeField]
        private System.Single skill_2_firstUseCd;
        
        [SerializeField]
        private System.Single skill_2_Cd;
        
        [SerializeField]
        private System.Single skill_3_firstUseCd;
        
        [SerializeField]
        private System.Single skill_3_Cd;
        
        [SerializeField]
        private System.Single skill_3_Stage_Time;
        
        /// <summary>
        /// Controls created by RandomKeeper for the current skill 1 cast; RunSkill_1_Cd and
        /// RunSkill_3_Cd empty it, and ShadowBreak and OnDie fail every entry.
        /// </summary>
        private List<other.Map_5_PlaciaControll> towerControlls;
        
        /// <summary>
        /// Set by Stage_3_Trigger and nulled by ClearShadowFran; ShadowBreak and OnDie check it for
        /// null before breaking it.
        /// </summary>
        private other.Level_5_3_ShadowFran shadowFran;
        
        private other.Map_5_Placia_Form_1_EnemyAnimController placia_Form_1_Animator;
        
        public Map_5_Placia_Form_1() : base()
        {
            this.skill_1_firstUseCd = 6f;
            this.skill_1_Cd = 18f;
            this.skill_1_Stage_Time = 5f;
            this.skill_1_Count = 3;
            this.state_2_distance = 2f;
            this.state_2_Count = 5;
            this.state_2_Interval = 0.2f;
            this.skill_2_firstUseCd = 6f;
            this.skill_2_Cd = 18f;
            this.skill_3_firstUseCd = 6f;
            this.skill_3_Cd = 18f;
            this.skill_3_Stage_Time = 5f;
            return;
        }
        
        /// <summary>
        /// Walk counts as idle, so a skill can start while the boss is moving along its path.
        /// </summary>
        private System.Boolean isIdle
        {
            get
            {
                var state = this.PlaciaForm1State;
                return state == other.Map_5_Placia_Form_1_State.Idle || state == other.Map_5_Placia_Form_1_State.Walk;
            }
        }
        
        private System.Boolean isSkill_1_CanUse
        {
            get
            {
                // FindPickableKeeper also stores the keeper it finds, so each poll of this
                // condition refreshes towerPickableKeeper.
                return this.isIdle && this.FindPickableKeeper();
            }
        }
        
        private System.Boolean isSkill_2_CanUse
        {
            get
            {
                return this.isIdle && this.HadEnemy();
            }
        }
        
        private System.Boolean isSkill_3_CanUse
        {
            get
            {
                return this.isIdle;
            }
        }
        
        public other.Map_5_Placia_Form_1_State PreviousPlaciaForm1State
        {
            get
            {
                // Read by AnimatorStateEnter to find which looping clip to stop when leaving a
                // phase.
                return this.placia_Form_1_Animator.previousBossState;
            }
        }
        
        public other.Map_5_Placia_Form_1_State PlaciaForm1State
        {
            get
            {
                return this.placia_Form_1_Animator.CurBossState;
            }
            set
            {
                this.placia_Form_1_Animator.SetAnim(value);
                return;
            }
        }
        
        protected override void SetAnimator()
        {
            // Unlike the base, this override does not call base.SetAnimator; only this controller
            // is installed as the animator.
            this.placia_Form_1_Animator = new other.Map_5_Placia_Form_1_EnemyAnimController(this);
            this.animator = this.placia_Form_1_Animator;
            return;
        }
        
        public void BornLock()
        {
            this.enemyDamageable.Enable(false);
            this.enemyMoveable.SetMoveEnable(false);
            // Turns the boss toward a point far along negative x, so it faces left during the
            // spawn lock.
            this.enemyMoveable.FaceToTarget(new Vector3(-999f, 0f));
            this.DelayExecute(
                1.5f, 
                delegate ()
                {
                    this.enemyDamageable.Enable(true);
                    this.enemyMoveable.SetMoveEnable(true);
                    // After the 1.5 s lock, the stage health bar is filled from the current
                    // values, and a handler keeps it updated on each later health change. The
                    // handler is added each time BornLock runs.
                    other.Mono_Singleton<other.Level_5_3_Boss_Hp_Bar>.Instance.Form_1_InitHp(this.enemyDamageable.CurHp, this.enemyDamageable.MaxHp);
                    this.enemyDamageable.AddUpdateHpBarEvent(handle => other.Level_5_3_Boss_Hp_Bar.Instance.UpdateHp(handle.CurHp, handle.MaxHp));
                    this.enemyDamageable.worldHpBar.AppearHpBar();
                    return;
                }
            );
            return;
        }
        
        protected override void SetEnemyMove()
        {
            this.enemyMoveable = new plug.BossMove(this.TempParameter.moveableParameter, this);
            return;
        }
        
        protected override void SetEnemyDamager()
        {
            base.SetEnemyDamager();
            // A second damager with its own parameters, used only by CauseDamage for skill 2 hits;
            // the base damager still handles melee.
            this.skillDamager = new plug.SkillCauseDamager(this.skillDamagerParameter);
            return;
        }
        
        /// <summary>
        /// During the Enter or Loop phase of skill 1, each tower control is failed. During those
        /// phases of skill 3, the shadow is broken. In either case the boss is stunned as Dizzy for
        /// the stage stun time and then restarts that skill's cooldown. In any other state it only
        /// gets a 0.5 s light-block status.
        /// </summary>
        public void ShadowBreak()
        {
            var state = this.PlaciaForm1State;
            if (state == other.Map_5_Placia_Form_1_State.Skill_1_Enter || state == other.Map_5_Placia_Form_1_State.Skill_1_Loop)
            {
                foreach (var controll in this.towerControlls)
                {
                    controll.BossShadowFailed();
                }
                
                this.DisableCharacter(true);
                this.StatusContainer.AddAbnormal(other.StateType.Dizzy);
                this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Dizzy;
                this.DelayExecute(
                    other.Map5Thing.Instance.Placia_Stage_1_StunTime, 
                    delegate ()
                    {
                        this.StatusContainer.RemoveAbnormal(other.StateType.Dizzy);
                        this.DisableCharacter(false);
                        // The skill 1 chain goes on only through this cooldown, because the Loop
                        // timer in Stage_1_Trigger no longer fires once the state has left
                        // Skill_1_Loop.
                        this.RunSkill_1_Cd();
                        return;
                    }
                );
                return;
            }
            
            state = this.PlaciaForm1State;
            if (state == other.Map_5_Placia_Form_1_State.Skill_3_Enter || state == other.Map_5_Placia_Form_1_State.Skill_3_Loop)
            {
                this.DisableCharacter(true);
                this.StatusContainer.AddAbnormal(other.StateType.Dizzy);
                this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Dizzy;
                if (this.shadowFran != null)
                {
                    this.shadowFran.ShadowBreak();
                }
                
                this.DelayExecute(
                    other.Map5Thing.Instance.Placia_Stage_1_StunTime, 
                    delegate ()
                    {
                        this.StatusContainer.RemoveAbnormal(other.StateType.Dizzy);
                        this.DisableCharacter(false);
                        this.RunSkill_3_Cd();
                        return;
                    }
                );
                return;
            }
            
            this.StatusContainer.AddAbnormal(other.StateType.PlayerLightBlock, 0.5f);
            return;
        }
        
        public void ShadowResume()
        {
            return;
        }
        
        public override void OnPopObj()
        {
            base.OnPopObj();
            // A fresh list per pop, so controls from an earlier life are not carried over.
            this.towerControlls = new List<other.Map_5_PlaciaControll>();
            this.DelayExecute(this.skill_1_firstUseCd, this.UseSkill_1);
            this.DelayExecute(this.skill_2_firstUseCd, this.UseSkill_2);
            this.DelayExecute(this.skill_3_firstUseCd, this.UseSkill_3);
            return;
        }
        
        /// <summary>
        /// While blocked, the boss faces its taunting soldier. It idles if it cannot attack, is on
        /// attack cooldown, or the soldier is still walking in. Otherwise it switches to melee only
        /// while the soldier is in its attack animation, and else keeps its current state. When not
        /// blocked and waypoints remain, it walks unless movement is locked.
        /// </summary>
        protected override void CheckEnemyState()
        {
            if (this.enemyDamageable.isBlocking)
            {
                var tauntSoldier = this.enemyDamageable.tauntSoldier;
                this.enemyMoveable.FaceToTarget(this.enemyDamageable.tauntSoldier.FeetPos);
                if (this.enemyDamager.CantAtk || this.enemyDamager.isAtkCd || tauntSoldier.soldierState == soldier.SoldierState.WalkToEnemy)
                {
                    this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Idle;
                }
                else
                {
                    if (tauntSoldier.isInAtkAnim)
                    {
                        // The melee effect position is saved here, before the state changes, and
                        // Attack uses it later.
                        this.fxPos = tauntSoldier.CenterPos;
                        this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Melee_Atk;
                    }
                }
            }
            else
            {
                if (this.wayPoints.Count > 0)
                {
                    this.PlaciaForm1State = this.enemyMoveable.LockMove ? other.Map_5_Placia_Form_1_State.Idle : other.Map_5_Placia_Form_1_State.Walk;
                }
            }
            
            return;
        }
        
        protected override void Attack()
        {
            // The effect always plays at fxPos, but damage only lands while a taunting soldier is
            // set.
            item.FxPlayer.PlayFx("Fx_FinalBoss_Attack", this.fxPos)?.RandomFlipX();
            if (this.enemyDamageable.isTaunt)
            {
                var soldierDamageable = this.enemyDamageable.tauntSoldier.soldierDamageable;
                this.enemyDamager.NormalCauseDamage(soldierDamageable);
            }
            
            return;
        }
        
        protected override void SkillTrigger()
        {
            // The damage line is anchored to a single position taken once, so later hits do not
            // follow the boss.
            var startPos = this.FindPathHitPos();
            this.LoopDelayExecute(
                this.state_2_Interval, 
                this.state_2_Count, 
                delegate (Int32 index)
                {
                    // With the defaults (count 5, distance 2), index 0 lands 10 units from the
                    // start and index 4 lands 2 units away. Facing right makes the offsets
                    // negative.
                    var step = (this.state_2_Count - index);
                    if (this.enemyMoveable.faceDirable.isFaceToRight)
                    {
                        this.CauseDamage(startPos, -step * this.state_2_distance);
                        return;
                    }
                    
                    this.CauseDamage(startPos, step * this.state_2_distance);
                    return;
                });
            // Runs right after the loop is scheduled, so the skill 2 cooldown counts from the
            // trigger rather than from the last hit.
            this.Complete();
            return;
        }
        
        private void Complete()
        {
            this.DelayExecute(this.skill_2_Cd, this.UseSkill_2);
            return;
        }
        
        private void UseSkill_2()
        {
            this.WaitExecute(
                () => this.isSkill_2_CanUse, 
                delegate ()
                {
                    this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Skill_2;
                    return;
                }
            );
            return;
        }
        
        private void CauseDamage(Vector3 start, System.Single distance)
        {
            var expectPos = this.GetExpectPos(distance, start);
            // Points within 0.1 of the boss's own position are skipped with no damage, sound or
            // effect.
            if (VectorThing.DisLongerThan(expectPos, this.RealPos, 0.1f))
            {
                this.enemyDamager.SkillCauseRangeDamage(this.skillDamager, expectPos);
                if (this.playedClip == false)
                {
                    this.bladeClip.PlayClip();
                    this.playedClip = true;
                    this.DelayExecute(
                        0.02f, 
                        delegate ()
                        {
                            this.playedClip = false;
                            return;
                        }
                    );
                }
                
                item.FxPlayer.PlayFx("Fx_FinalBoss_Skill", expectPos);
            }
            
            return;
        }
        
        /// <summary>
        /// Disables the character for the whole skill; the Trigger completion, the Stage_1_Trigger
        /// fallback or the end of the stun turns it back on.
        /// </summary>
        public override void UseSkill_1()
        {
            this.WaitExecute(
                () => this.isSkill_1_CanUse, 
                delegate ()
                {
                    this.DisableCharacter(true);
                    this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Skill_1_Enter;
                    return;
                }
            );
            return;
        }
        
        private void RunSkill_1_Cd()
        {
            // Clears the list after the controls have been resolved, so the next cast starts with
            // an empty ring.
            this.towerControlls.Clear();
            this.DelayExecute(this.skill_1_Cd, this.UseSkill_1);
            return;
        }
        
        private System.Boolean FindPickableKeeper()
        {
            // Looks within radius 10 on the scene-interactive layer, nearest first, and takes the
            // first keeper that is enabled, holds a tower and whose tower is not disabled.
            var keepers = this.FeetPos.FindCircleAllCollider<item.TowerPickableKeeper>(10f, game.Other.StaticValue.Layer_SceneInteractive);
            keepers.SortByDis(this.FeetPos);
            foreach (var keeper in keepers)
            {
                if (!keeper.disable && keeper.HadTower && !((tower.BaseTower)keeper.pickable.go).disableCharacter)
                {
                    this.towerPickableKeeper = keeper;
                    return true;
                }
            }
            
            return false;
        }
        
        private void Stage_1_Trigger()
        {
            // Checked again at the end of the Enter animation, since keepers may have changed
            // while it played. If none qualifies, the skill is dropped and its cooldown restarts.
            if (this.FindPickableKeeper())
            {
                this.RandomKeeper(this.towerPickableKeeper);
                this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Skill_1_Loop;
                this.DelayExecute(
                    this.skill_1_Stage_Time, 
                    delegate ()
                    {
                        // Only moves on if the boss is still looping; if ShadowBreak already
                        // switched to Dizzy, this timer does nothing.
                        if (this.PlaciaForm1State == other.Map_5_Placia_Form_1_State.Skill_1_Loop)
                        {
                            this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Skill_1_Trigger;
                        }
                        
                        return;
                    }
                );
            }
            else
            {
                this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Idle;
                this.DisableCharacter(false);
                this.RunSkill_1_Cd();
            }
            
            return;
        }
        
        private void Stage_3_Trigger()
        {
            // A new shadow is loaded on each cast and placed at shotPoint, facing the boss's
            // current direction.
            this.shadowFran = other.Level_5_3_ShadowFran.Load();
            this.shadowFran.SummonPoint(this, this.shotPoint, this.enemyMoveable.faceDirable.isFaceToRight);
            this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Skill_3_Loop;
            this.DelayExecute(
                this.skill_3_Stage_Time, 
                delegate ()
                {
                    // Same guard as skill 1: a break during the loop leaves the state at Dizzy.
                    if (this.PlaciaForm1State == other.Map_5_Placia_Form_1_State.Skill_3_Loop)
                    {
                        this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Skill_3_Trigger;
                    }
                    
                    return;
                }
            );
            return;
        }
        
        public void ClearShadowFran()
        {
            this.shadowFran = null;
            return;
        }
        
        /// <summary>
        /// Marks every locked control as succeeded and starts the skill 1 cooldown, which also
        /// clears the list.
        /// </summary>
        private void SwitchTower()
        {
            foreach (var controll in this.towerControlls)
            {
                controll.BossShadowSuccess();
            }
            
            this.RunSkill_1_Cd();
            return;
        }
        
        /// <summary>
        /// Locks the chosen keeper and skill_1_Count random others, or one more below half hp.
        /// Random picks are retried until they hit an enabled keeper not already chosen, so the
        /// loop keeps going until enough distinct enabled keepers are found or none are left.
        /// </summary>
        private void RandomKeeper(item.TowerPickableKeeper keeper)
        {
            var keepers = new List<item.TowerPickableKeeper>();
            keepers.Add(keeper);
            var targetCount = this.skill_1_Count;
            // With the default count of 3, going below half health raises the target to 4 random
            // keepers, so up to 5 are locked in total.
            if (this.enemyDamageable.HpRate < 0.5f)
            {
                ++targetCount;
            }
            
            var addedCount = 0;
            // Caps the loop at the number of other enabled keepers, so it ends even when fewer
            // than targetCount exist.
            var availableCount = item.TowerPickableKeeper.AllPickableKeepers.Count(k => !k.disable && k != keeper);
            while (addedCount < targetCount && addedCount < availableCount)
            {
                var randomKeeper = item.TowerPickableKeeper.AllPickableKeepers.RandomItem<item.TowerPickableKeeper>();
                if (!randomKeeper.disable && !keepers.Contains(randomKeeper))
                {
                    keepers.Add(randomKeeper);
                    ++addedCount;
                }
            }
            
            for (var i = 0; i < keepers.Count; i++)
            {
                var controll = other.Map_5_PlaciaControll.Load();
                var lockedKeeper = keepers[i];
                this.towerControlls.Add(controll);
                controll.LockTower(this, lockedKeeper);
            }
            
            // Links each control to the one before it, then links the first to the last, closing a
            // ring. For example, A, B and C give B→A, C→B and A→C. A single control is linked to
            // itself.
            for (var i = 1; i < this.towerControlls.Count; i++)
            {
                this.towerControlls[i].SetOtherControll(this.towerControlls[i - 1]);
            }
            
            this.towerControlls.First<other.Map_5_PlaciaControll>().SetOtherControll(this.towerControlls.Last<other.Map_5_PlaciaControll>());
            return;
        }
        
        public override void PlayATkAudioFx()
        {
            other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_AtkFx.PlayClip();
            return;
        }
        
        public override void PlaySkillAudioFx()
        {
            other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_BladeFx.PlayClip();
            return;
        }
        
        private void RunSkill_3_Cd()
        {
            this.towerControlls.Clear();
            this.DelayExecute(this.skill_3_Cd, this.UseSkill_3);
            return;
        }
        
        /// <summary>
        /// Moves the summoned shadow to its success state and starts the skill 3 cooldown.
        /// </summary>
        private void SummonShadowFran()
        {
            this.shadowFran.ChangeState(other.ShadowFran_State.Success);
            this.RunSkill_3_Cd();
            return;
        }
        
        public override void OnDie()
        {
            // Controls and the shadow are resolved as failed or broken before the death state, so
            // nothing stays locked after the boss dies.
            foreach (var controll in this.towerControlls)
            {
                controll.BossShadowFailed();
            }
            
            if (this.shadowFran != null)
            {
                this.shadowFran.ShadowBreak();
            }
            
            other.Level_Audio_Level_5_3.Instance.Level_5_3_BossShow_Stage_3Fx.PlayClip();
            this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Dead;
            this.bodySize.DisableDeadFx(true);
            // Pauses the current wave of the stage show when this form dies.
            other.Level_5_3_GameShow.level_5_3_GameShow.PauseOnThisWave();
            this.DieRemove();
            return;
        }
        
        protected override void OnDeadAnimComplete()
        {
            // The stage boss singleton is told about the death only when one exists; the base
            // completion runs either way.
            if (other.Level_5_3_Boss.Instance != null)
            {
                other.Level_5_3_Boss.Instance.Boss_Stage_1_Dead();
            }
            
            base.OnDeadAnimComplete();
            return;
        }
        
        public void UseSkill_3()
        {
            this.WaitExecute(
                () => this.isSkill_3_CanUse, 
                delegate ()
                {
                    this.DisableCharacter(true);
                    this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Skill_3_Enter;
                    return;
                }
            );
            return;
        }
        
        public override void AnimatorStateEnter()
        {
            // Stops looping skill audio when its phase ends. Leaving Enter stops the clip only if
            // the next state is not Loop, so the clip keeps playing from Enter into Loop. Leaving
            // Loop always stops it.
            switch (this.PreviousPlaciaForm1State)
            {
                case other.Map_5_Placia_Form_1_State.Skill_1_Enter:
                    if (this.PlaciaForm1State != other.Map_5_Placia_Form_1_State.Skill_1_Loop)
                    {
                        other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_1_Loop_Fx.StopClip();
                    }
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_1_Loop:
                    other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_1_Loop_Fx.StopClip();
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_3_Enter:
                    if (this.PlaciaForm1State != other.Map_5_Placia_Form_1_State.Skill_3_Loop)
                    {
                        other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_3_Loop_Fx.StopClip();
                    }
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_3_Loop:
                    other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_3_Loop_Fx.StopClip();
                    break;
            }
            
            // Starts the audio for the new state: the loop clip on Enter, the one-shot clip on
            // Trigger. Melee only switches the damager into its attack state.
            switch (this.PlaciaForm1State)
            {
                case other.Map_5_Placia_Form_1_State.Melee_Atk:
                    this.enemyDamager.EnterAttackState();
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_1_Enter:
                    other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_1_Loop_Fx.PlayClip();
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_1_Trigger:
                    other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_1_Trigger_Fx.PlayClip();
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_3_Enter:
                    other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_3_Loop_Fx.PlayClip();
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_3_Trigger:
                    other.Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_1_Skill_3_Trigger_Fx.PlayClip();
                    break;
            }
            
            return;
        }
        
        public override void AnimatorStateComplete()
        {
            switch (this.PlaciaForm1State)
            {
                case other.Map_5_Placia_Form_1_State.Melee_Atk:
                case other.Map_5_Placia_Form_1_State.Skill_2:
                    this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Idle;
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_1_Trigger:
                case other.Map_5_Placia_Form_1_State.Skill_3_Trigger:
                    this.DisableCharacter(false);
                    this.PlaciaForm1State = other.Map_5_Placia_Form_1_State.Idle;
                    break;
                // The end of an Enter animation starts that skill's stage logic, which chooses
                // Loop or falls back to Idle.
                case other.Map_5_Placia_Form_1_State.Skill_1_Enter:
                    this.Stage_1_Trigger();
                    break;
                case other.Map_5_Placia_Form_1_State.Skill_3_Enter:
                    this.Stage_3_Trigger();
                    break;
                case other.Map_5_Placia_Form_1_State.Dead:
                    this.OnDeadAnimComplete();
                    break;
            }
            
            return;
        }
        
        private System.Boolean HadEnemy()
        {
            // Skill 2 is only allowed while at least one attack target is within 5 units of the
            // boss's center.
            return this.enemyDamager.normalCauseDamager.FindAttackTargets(this.CenterPos, 5f).Count > 0;
        }
    }
}
