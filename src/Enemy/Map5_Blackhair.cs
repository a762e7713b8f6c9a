/*
 * Drives a boss enemy that alternates a physical and a magic shield, fights blocking soldiers in
 * melee, and from time to time seizes and destroys a nearby tower. Setting BlackhariState plays a
 * clip. AnimatorStateComplete then chains each finished clip to the next state: Enter leads to
 * Idle and the first shield, Skill_1_Trigger leads to Stage_1_Trigger, and Skill_2_Trigger leads
 * to Stage_2_Trigger. A timer re-casts the shield on its own period, and RunSkillCd reschedules
 * the tower skill. ShadowBreak interrupts both by stunning the boss, stripping its shield and
 * releasing any locked tower. The delayed stage callbacks recheck the current state, so an
 * interruption cancels them.
 */
using System.Collections.Generic;
using buff;
using data;
using DG.Tweening;
using item;
using other;
using plug;
using so;
using soldier;
using UnityEngine;
using UnityEngine.Events;

namespace Enemy
{
    public class Map5_Blackhair : InfantryEnemy, IPlayerLight, BossEnemy
    {
        [SerializeField] FxAudioSourceClip enterFx;

        /// <summary>
        /// Seconds after spawn before the tower skill is first tried. skillCd is the wait before
        /// each later try, and buffSkillCd feeds the shield timer built in SetAnimator.
        /// </summary>
        [SerializeField] float firstUseCd = 6;
        [SerializeField] float skillCd = 18;
        [SerializeField] float buffSkillCd = 40;
        /// <summary>
        /// Seconds the boss holds Skill_1_Loop and Skill_2_Loop before its delayed callback moves
        /// it on.
        /// </summary>
        [SerializeField] float skill_1_Stage_Time = 3;
        [SerializeField] float skill_2_Stage_Time = 4;

        TowerPickableKeeper towerPickableKeeper;

        /// <summary>
        /// Counts melee swings, so that every third swing is the heavy one.
        /// </summary>
        int attackTimes;
        /// <summary>
        /// Counts shield casts, and its parity in SkillTrigger picks which shield goes up.
        /// </summary>
        int skillTimes;
        bool isIdle => BlackhariState == Map_5_Blackhari_State.Idle || BlackhariState == Map_5_Blackhari_State.Walk;
        /// <summary>
        /// Evaluating this calls FindPickableKeeper, which also stores the nearest usable keeper in
        /// towerPickableKeeper. UseSkill_1 relies on that to face the keeper as soon as the
        /// condition holds.
        /// </summary>
        bool isSkillCanUse => HadBuff() && isIdle && FindPickableKeeper();
        bool isUsingSkill => BlackhariState == Map_5_Blackhari_State.Skill_1_Trigger || BlackhariState == Map_5_Blackhari_State.Skill_1_Loop
            || BlackhariState == Map_5_Blackhari_State.Skill_2_Trigger || BlackhariState == Map_5_Blackhari_State.Skill_2_Loop
            || BlackhariState == Map_5_Blackhari_State.Skill_2_Exit;
        /// <summary>
        /// Reading returns the controller's current state, and assigning asks the controller to
        /// play that state, so every assignment in this class switches the clip.
        /// </summary>
        public Map_5_Blackhari_State BlackhariState
        {
            get => blackhairEnemyAnim.blackhairCurState;
            set => blackhairEnemyAnim.SetAnim(value);
        }
        /// <summary>
        /// True while a shield cast is queued and waiting for the boss to be idle, so AddShieldBuff
        /// never queues a second one.
        /// </summary>
        bool isWaitShield;
        /// <summary>
        /// Two fallback effect positions for the heavy swing. FindTargetPos fills them before each
        /// Melee_Atk_2, and AttackTrigger_2 reads both indexes.
        /// </summary>
        public List<Vector3> targetPosList = new();
        /// <summary>
        /// Set while the tower skill has a tower locked, and cleared by RunSkillCd. ShadowBreak and
        /// OnDie use it to unlock that tower.
        /// </summary>
        Map_5_BlackHairControll towerControll;
        /// <summary>
        /// Shield sprites that are shown and faded to match whichever shield state is on.
        /// </summary>
        [SerializeField] SpriteRenderer phyBlock, mageBlock;
        Map_5_Blackhair_EnemyAnimController blackhairEnemyAnim;
        TimeThing timeThing;
        /// <summary>
        /// Besides the animator, builds the shield timer with AddShieldBuff as its repeating
        /// callback.
        /// </summary>
        protected override void SetAnimator()
        {
            blackhairEnemyAnim = new(this);
            animator = blackhairEnemyAnim;
            timeThing = new();
            timeThing.EachTimeAddListener(AddShieldBuff);
            timeThing.InitWaitTime(buffSkillCd + 1, buffSkillCd);
        }
        protected override void SetEnemyDamageable()
        {
            enemyDamageable = new Map_5_Blackhair_EnemyDamageable(this);
        }
        protected override void SetEnemyMove()
        {
            enemyMoveable = new BossMove(TempParameter.moveableParameter, this);
        }
        /// <summary>
        /// Entrance sequence: for 4.5 seconds the boss cannot act or be damaged and faces toward
        /// negative x. Afterwards it becomes damageable and shows its health bar. The first shield
        /// is queued separately, when the Enter clip completes.
        /// </summary>
        public void SetTargetPos()
        {
            DisableCharacter(true);
            enemyDamageable.Enable(false);
            CameraShake.Instance.ShakeCamera(5, 1.68f);
            BlackhariState = Map_5_Blackhari_State.Enter;
            Level_Audio_Level_5_2.Instance.Level_5_2_Blackhair_EnterFx.PlayClip();
            enemyMoveable.FaceToTarget(new Vector2(-999, 0));
            this.DelayExecute(4.5f, () =>
            {
                enemyDamageable.Enable(true);
                enemyDamageable.worldHpBar.AppearHpBar();
                DisableCharacter(false);
            });
        }
        /// <summary>
        /// True when either shield state is on, and the tower skill needs one of them.
        /// </summary>
        bool HadBuff()
        {
            return StatusContainer.HadState(StateType.BlackHairBlockMage) || StatusContainer.HadState(StateType.BlackHairBlockPhy);
        }
        /// <summary>
        /// Interrupts the boss: it stops the skill sound, removes both shields, stuns the boss and
        /// releases any locked tower. After the stun time, the boss recovers and queues a new
        /// shield.
        /// </summary>
        public void ShadowBreak()
        {
            DisableCharacter(true);
            Level_Audio_Level_5_2.Instance.Level_5_2_Blackhair_Skill_Fx.StopClip();
            StatusContainer.RemoveAbnormal(StateType.BlackHairBlockMage);
            StatusContainer.RemoveAbnormal(StateType.BlackHairBlockPhy);
            StatusContainer.AddAbnormal(StateType.Dizzy);
            HideAllBlock();
            // If the clip is still Skill_1_Trigger, Stage_1_Trigger will never run to schedule the
            // next try, so the cooldown starts here instead.
            if (BlackhariState == Map_5_Blackhari_State.Skill_1_Trigger)
            {
                RunSkillCd();
            }
            // Moving to Dizzy turns the pending stage callbacks into no-ops, because each one only
            // acts while its loop state is current.
            BlackhariState = Map_5_Blackhari_State.Dizzy;
            // The shield timer does not run during the stun. AddShieldBuff resumes it once the new
            // cast begins.
            timeThing.Pause();
            if (towerControll != null)
            {
                towerControll.UnLockTower();
            }
            this.DelayExecute(Map5Thing.Instance.BlalckHairEnemyStunTime, () =>
            {
                StatusContainer.RemoveAbnormal(StateType.Dizzy);
                DisableCharacter(false);
                AddShieldBuff();
            });
        }
        /// <summary>
        /// Fades both shield sprites out over half a second, then deactivates them.
        /// </summary>
        void HideAllBlock()
        {
            phyBlock.DOFade(0, 0.5f).OnComplete(() => phyBlock.gameObject.SetActive(false));
            mageBlock.DOFade(0, 0.5f).OnComplete(() => mageBlock.gameObject.SetActive(false));
        }
        public void ShadowResume() { }
        /// <summary>
        /// Runs when a shield cast takes effect. It clears both shields and raises one based on the
        /// parity of skillTimes: the first cast (1) gives physical, the second (2) magic, the third
        /// (3) physical again.
        /// </summary>
        protected override void SkillTrigger()
        {
            skillTimes++;
            StatusContainer.RemoveAbnormal(StateType.BlackHairBlockMage);
            StatusContainer.RemoveAbnormal(StateType.BlackHairBlockPhy);
            phyBlock.gameObject.SetActive(false);
            mageBlock.gameObject.SetActive(false);
            if (skillTimes % 2 == 1)
            {
                StatusContainer.AddAbnormal(StateType.BlackHairBlockPhy);
                phyBlock.gameObject.SetActive(true);
                phyBlock.DOFade(1, 0.2f);
            }
            else
            {
                StatusContainer.AddAbnormal(StateType.BlackHairBlockMage);
                mageBlock.gameObject.SetActive(true);
                mageBlock.DOFade(1, 0.2f);
            }
        }
        /// <summary>
        /// Queues a shield cast for the next moment the boss is Idle or Walk.
        /// </summary>
        void AddShieldBuff()
        {
            if (isWaitShield)
                return;
            // The timer's loop is started only while no cast has happened yet.
            if (skillTimes == 0)
            {
                timeThing.RunLoop();
            }
            // The timer is paused while the cast waits, then cleared and resumed when the cast
            // begins, so each period counts from the last cast.
            timeThing.Pause();
            isWaitShield = true;
            this.WaitExecute(() => isIdle, () =>
            {
                BlackhariState = Map_5_Blackhari_State.BuffSkill;
                timeThing.TimeClear();
                timeThing.Resume();
                isWaitShield = false;
            });

        }
        /// <summary>
        /// While blocked, the boss faces the taunting soldier and swings only while that soldier is
        /// in its attack clip. Otherwise it idles, or walks the path when not blocked.
        /// </summary>
        protected override void CheckEnemyState()
        {
            if (enemyDamageable.isBlocking)
            {

                BaseSoldier tauntSoldier = enemyDamageable.tauntSoldier;
                enemyMoveable.FaceToTarget(enemyDamageable.tauntSoldier.FeetPos);
                if (enemyDamager.CantAtk || enemyDamager.isAtkCd || tauntSoldier.soldierState == SoldierState.WalkToEnemy)
                {
                    BlackhariState = Map_5_Blackhari_State.Idle;
                }
                else if (tauntSoldier.isInAtkAnim)
                {
                    fxPos = tauntSoldier.CenterPos;
                    attackTimes++;
                    // Example: swings 1 and 2 play Melee_Atk_1, swing 3 picks targets and plays
                    // Melee_Atk_2, and swings 4 and 5 are light again.
                    if (attackTimes % 3 != 0)
                    {
                        BlackhariState = Map_5_Blackhari_State.Melee_Atk_1;
                    }
                    else
                    {
                        FindTargetPos();
                        BlackhariState = Map_5_Blackhari_State.Melee_Atk_2;
                    }
                }
            }
            else
            {
                if (wayPoints.Count > 0)
                {
                    // With no blocker and waypoints left, the boss walks unless its movement is
                    // locked.
                    BlackhariState = enemyMoveable.LockMove ? Map_5_Blackhari_State.Idle : Map_5_Blackhari_State.Walk;
                }
            }

        }
        /// <summary>
        /// Looks for targets within radius 4 of the boss's center, leaves out the taunting soldier,
        /// and records the two nearest positions for the heavy swing.
        /// </summary>
        void FindTargetPos()
        {
            List<Damageable> damageables = enemyDamager.normalCauseDamager.FindAttackTargets(CenterPos, 4);
            Vector3 pos = fxPos;
            if (enemyDamageable.isTaunt)
            {
                SoldierDamageable tauntDamageable = enemyDamageable.tauntSoldier.soldierDamageable;
                if (damageables.Contains(tauntDamageable))
                {
                    damageables.Remove(tauntDamageable);
                }
            }
            Enemy_Damager.SortByDis(damageables, CenterPos);

            // Always two entries. Where fewer than two other targets are found, the missing ones
            // fall back to fxPos.
            targetPosList = new()
            {
                damageables.Count > 0? damageables[0].go.CenterPos : pos,
                damageables.Count > 1? damageables[1].go.CenterPos : pos,
            };
        }
        /// <summary>
        /// Light swing: plays the effect at fxPos and damages only the taunting soldier.
        /// </summary>
        void AttackTrigger_1()
        {
            FxPlayer.PlayFx("Fx_Blackhair_Attack_1", fxPos)?.RandomFlipX();
            if (enemyDamageable.isTaunt)
            {
                SoldierDamageable tauntDamageable = enemyDamageable.tauntSoldier.soldierDamageable;
                enemyDamager.NormalCauseDamage(tauntDamageable);

            }
        }
        /// <summary>
        /// Heavy swing: ignores defense and hits the taunting soldier plus up to two other targets
        /// near fxPos. Where a target is missing, only the effect plays at the matching stored
        /// position.
        /// </summary>
        void AttackTrigger_2()
        {

            // Defense is ignored for every hit of this swing and restored at the end, so light
            // swings keep normal damage.
            enemyDamager.normalCauseDamager.isIgnoreDef = true;
            List<Damageable> damageables = enemyDamager.normalCauseDamager.FindAttackTargets(fxPos, 3f);
            if (enemyDamageable.isTaunt)
            {
                SoldierDamageable tauntDamageable = enemyDamageable.tauntSoldier.soldierDamageable;
                fxPos = tauntDamageable.go.CenterPos;
                enemyDamager.NormalCauseDamage(tauntDamageable);
                // The taunting soldier was already hit above, so it is removed from the list to
                // keep it from being hit twice.
                if (damageables.Contains(tauntDamageable))
                {
                    damageables.Remove(tauntDamageable);
                }
            }
            FxPlayer.PlayFx("Fx_Blackhair_Attack_3", fxPos)?.RandomFlipX();
            // Targets are sorted by distance from the boss's center, so index 0 is the nearest
            // extra target and index 1 the next.
            Enemy_Damager.SortByDis(damageables, CenterPos);
            if (damageables.Count > 1)
            {
                Damageable damager = damageables[1];
                FxPlayer.PlayFx("Fx_Blackhair_Attack_3", damager.go.CenterPos).RandomFlipX();

                enemyDamager.NormalCauseDamage(damager);
            }
            else
            {
                FxPlayer.PlayFx("Fx_Blackhair_Attack_3", targetPosList[1]).RandomFlipX();
            }
            if (damageables.Count > 0)
            {
                Damageable damager = damageables[0];
                FxPlayer.PlayFx("Fx_Blackhair_Attack_3", damager.go.CenterPos).RandomFlipX();
                enemyDamager.NormalCauseDamage(damager);
            }
            else
            {
                FxPlayer.PlayFx("Fx_Blackhair_Attack_3", targetPosList[0]).RandomFlipX();
            }
            enemyDamager.normalCauseDamager.isIgnoreDef = false;
        }
        public override void OnPopObj()
        {
            base.OnPopObj();
            // The first tower skill try comes firstUseCd seconds after spawn.
            this.DelayExecute(firstUseCd, UseSkill_1);
        }
        /// <summary>
        /// Waits until a shield is up, the boss is Idle or Walk and a usable keeper is within
        /// range. It then locks the boss in place and starts the skill clip facing the keeper's put
        /// position.
        /// </summary>
        public override void UseSkill_1()
        {
            this.WaitExecute(() => isSkillCanUse, () =>
            {
                DisableCharacter(true);
                BlackhariState = Map_5_Blackhari_State.Skill_1_Trigger;
                enemyMoveable.FaceToTarget(towerPickableKeeper.putPos.position);
            });

        }
        /// <summary>
        /// Forgets the locked tower and tries the skill again after skillCd seconds.
        /// </summary>
        public void RunSkillCd()
        {
            towerControll = null;
            this.DelayExecute(skillCd, UseSkill_1);
        }
        /// <summary>
        /// Runs when the Skill_1_Trigger clip ends. The keeper is searched again because its tower
        /// may have gone during the clip.
        /// </summary>
        void Stage_1_Trigger()
        {
            if (FindPickableKeeper())
            {
                towerControll = Map_5_BlackHairControll.Load();
                towerControll.LockTower(this, towerPickableKeeper);
                BlackhariState = Map_5_Blackhari_State.Skill_1_Loop;
                // After skill_1_Stage_Time, the boss moves on to Skill_2_Trigger only if it is
                // still in Skill_1_Loop.
                this.DelayExecute(skill_1_Stage_Time, () =>
                {
                    if (BlackhariState == Map_5_Blackhari_State.Skill_1_Loop)
                    {
                        BlackhariState = Map_5_Blackhari_State.Skill_2_Trigger;
                    }
                });
            }
            else
            {
                // No usable tower: the boss returns to Idle, restarts the cooldown and can act
                // again.
                BlackhariState = Map_5_Blackhari_State.Idle;
                RunSkillCd();
                DisableCharacter(false);
            }
        }
        /// <summary>
        /// Runs when the Skill_2_Trigger clip ends. After skill_2_Stage_Time, and only if still
        /// looping, the boss plays Skill_2_Exit and can act again.
        /// </summary>
        void Stage_2_Trigger()
        {
            BlackhariState = Map_5_Blackhari_State.Skill_2_Loop;
            this.DelayExecute(skill_2_Stage_Time, () =>
            {
                if (BlackhariState == Map_5_Blackhari_State.Skill_2_Loop)
                {
                    BlackhariState = Map_5_Blackhari_State.Skill_2_Exit;
                    DisableCharacter(false);
                }
            });
        }
        /// <summary>
        /// Destroys the tower locked in Stage_1_Trigger, if one is held.
        /// </summary>
        protected void Skill_2_Destroy()
        {
            if (towerControll != null)
            {
                towerControll.DestroyTower();
            }
        }
        /// <summary>
        /// Scans radius 10 around the feet on the scene-interactive layer, nearest first. It keeps
        /// the first keeper that is enabled, holds a tower and whose tower is not disabled. Returns
        /// false when none qualifies.
        /// </summary>
        bool FindPickableKeeper()
        {
            List<TowerPickableKeeper> pickableKeepers = VectorThing.FindCircleAllCollider<TowerPickableKeeper>(FeetPos, 10, game.Other.StaticValue.Layer_SceneInteractive);
            pickableKeepers.SortByDis(FeetPos);
            foreach (TowerPickableKeeper keeper in pickableKeepers)
            {
                if (keeper.disable || !keeper.HadTower || ((tower.BaseTower)keeper.pickable.go).disableCharacter)
                    continue;
                towerPickableKeeper = keeper;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Releases any locked tower, plays the Dead clip, fades the shields and schedules the
        /// game's end three seconds later.
        /// </summary>
        public override void OnDie()
        {
            if (towerControll != null)
            {
                towerControll.UnLockTower();
            }
            BlackhariState = Map_5_Blackhari_State.Dead;
            bodySize.DisableDeadFx(true);
            phyBlock.DOFade(0, 0.5f);
            mageBlock.DOFade(0, 0.5f);
            base.DieRemove();
            GameShowController.Instance.DelayExecute(3, GameShowController.Instance.GameOver);
        }
        void PlayAtk_1_AudioClip()
        {
            Level_Audio_Level_5_2.Instance.Level_5_2_Blackhair_Atk_1Fx.PlayClip();
        }
        void PlayAtk_2_AudioClip()
        {
            Level_Audio_Level_5_2.Instance.Level_5_2_Blackhair_Atk_2Fx.PlayClip();
        }
        void PlayBuff_AudioClip()
        {
            Level_Audio_Level_5_2.Instance.Level_5_2_Blackhair_Buff_Fx.PlayClip();
        }
        public override void PlaySkillAudioFx()
        {
            Level_Audio_Level_5_2.Instance.Level_5_2_Blackhair_Skill_Fx.PlayClip();
        }
        /// <summary>
        /// Melee clips put the damager into its attack state as they start.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            Map_5_Blackhari_State tempState = BlackhariState;
            switch (tempState)
            {
                case Map_5_Blackhari_State.Melee_Atk_1:
                case Map_5_Blackhari_State.Melee_Atk_2:
                    enemyDamager.EnterAttackState();
                    break;
            }

        }
        /// <summary>
        /// Chains each finished clip: Enter also queues the first shield, the two skill triggers
        /// run their stage methods, and Dead finishes the death.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            Map_5_Blackhari_State tempState = BlackhariState;
            switch (tempState)
            {
                case Map_5_Blackhari_State.Enter:
                    BlackhariState = Map_5_Blackhari_State.Idle;
                    AddShieldBuff();
                    break;
                case Map_5_Blackhari_State.Melee_Atk_1:
                case Map_5_Blackhari_State.Melee_Atk_2:
                case Map_5_Blackhari_State.BuffSkill:
                case Map_5_Blackhari_State.Skill_2_Exit:
                    BlackhariState = Map_5_Blackhari_State.Idle;
                    break;
                case Map_5_Blackhari_State.Skill_1_Trigger:
                    Stage_1_Trigger();
                    break;
                case Map_5_Blackhari_State.Skill_2_Trigger:
                    Stage_2_Trigger();
                    break;
                case Map_5_Blackhari_State.Dead:
                    OnDeadAnimComplete();
                    break;
            }

        }


    }


}
