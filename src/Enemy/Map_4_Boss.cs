/*
 * Runs a boss enemy whose actions are driven through its own animation controller, which
 * SetAnimator builds and installs as the animator; CanTransform and CurState both read from that
 * controller. After the boss is popped, a first-use delay starts a repeating skill loop: it waits
 * until the boss is alive and idle or walking, calls the OnUseSkill_1 hook, and then re-arms
 * itself after skill_1_SkillCd. DisableEnemy hides the boss. EnemyCrazyShow brings it back in
 * crazy mode and refills its health in 100 small steps; damage, movement and attacks stay off
 * until the refill ends. The animator enter and complete callbacks add an undying-rage buff for
 * the length of a skill animation, start melee attacks, and return the boss to idle.
 */
namespace Enemy
{
    using UnityEngine;
    using UnityEngine.Events;
    
    public class Map_4_Boss : Enemy.InfantryEnemy, so.BossEnemy
    {
        /// <summary>
        /// Created in SetAnimator and also stored as the base animator, so CanTransform and
        /// CurState only work after SetAnimator has run.
        /// </summary>
        private Map_4_Boss_EnemyAnimController map_4_Boss_EnemyAnimController;
        
        /// <summary>
        /// Starts as the challenge-mode flag in SetAnimator and is forced to true by
        /// EnemyCrazyShow.
        /// </summary>
        [HideInInspector]
        public bool isCrazy;
        
        /// <summary>
        /// Delay in seconds from OnPopObj to the first attempt of skill 1; 16 unless set in the
        /// inspector.
        /// </summary>
        [SerializeField]
        protected float skill_1_FirstUseCd;
        
        /// <summary>
        /// Delay between a skill 1 cast and the next wait for it, and also the first delay after
        /// EnemyCrazyShow.
        /// </summary>
        [SerializeField]
        protected float skill_1_SkillCd;
        
        public Map_4_Boss() : base()
        {
            this.skill_1_FirstUseCd = 16f;
            this.skill_1_SkillCd = 18f;
            return;
        }
        
        /// <summary>
        /// A skill only starts while the boss is alive and its animation state is Idle or Walk, so
        /// it never cuts into an attack, another skill or death.
        /// </summary>
        protected virtual bool isSkillCanUse
        {
            get
            {
                return this.enemyDamageable.isAlive && this.CanTransform;
            }
        }
        
        public bool CanTransform
        {
            get
            {
                var animState = this.map_4_Boss_EnemyAnimController.CurState;
                return animState == EnemyState.Idle || animState == EnemyState.Walk;
            }
        }
        
        public Map_4_Boss_State CurState
        {
            get
            {
                return this.map_4_Boss_EnemyAnimController.bossState;
            }
            // Writing sends the value to the controller's SetAnim, while reading returns the
            // controller's bossState, so what a read returns after a write depends on how the
            // controller updates that field.
            private set
            {
                this.map_4_Boss_EnemyAnimController.SetAnim(value);
                return;
            }
        }
        
        protected override void SetAnimator()
        {
            // The base setup runs first, then its animator is replaced with the boss controller;
            // isCrazy is also read again at this point.
            base.SetAnimator();
            this.isCrazy = game.manager.GameManager.IsChallenge;
            this.map_4_Boss_EnemyAnimController = new Map_4_Boss_EnemyAnimController(this);
            this.animator = this.map_4_Boss_EnemyAnimController;
            return;
        }
        
        protected override void SetEnemyMove()
        {
            this.enemyMoveable = new plug.BossMove(this.TempParameter.moveableParameter, this);
            return;
        }
        
        public override void OnPopObj()
        {
            base.OnPopObj();
            // Starts the skill chain; WaitUseSkill1 reschedules itself, so it only has to be
            // started here and in EnemyCrazyShow.
            this.DelayExecute(this.skill_1_FirstUseCd, this.WaitUseSkill1);
            return;
        }
        
        /// <summary>
        /// Spawn lock: damage and movement are off for 1.5 s, then both come back on and the world
        /// health bar appears.
        /// </summary>
        public virtual void BornLock()
        {
            this.enemyDamageable.Enable(false);
            this.enemyMoveable.SetMoveEnable(false);
            this.DelayExecute(
                1.5f, 
                delegate ()
                {
                    this.enemyDamageable.Enable(true);
                    this.enemyMoveable.SetMoveEnable(true);
                    this.enemyDamageable.worldHpBar.AppearHpBar();
                    return;
                }
            );
            return;
        }
        
        /// <summary>
        /// Polls isSkillCanUse through WaitExecute, fires OnUseSkill_1 once it is true, then waits
        /// skill_1_SkillCd before polling again, so casts are at least that far apart.
        /// </summary>
        protected virtual void WaitUseSkill1()
        {
            this.WaitExecute(
                () => this.isSkillCanUse, 
                delegate ()
                {
                    this.OnUseSkill_1();
                    this.DelayExecute(this.skill_1_SkillCd, this.WaitUseSkill1);
                    return;
                }
            );
            return;
        }
        
        /// <summary>
        /// Empty hook called on each skill 1 cast; it does nothing here and is virtual so it can be
        /// overridden.
        /// </summary>
        protected virtual void OnUseSkill_1()
        {
            return;
        }
        
        private void PlaySkillClip()
        {
            other.Level_Audio_Level_4_5.Instance.Level_4_5_Boss_Wizard_SkillFx.PlayClip();
            return;
        }
        
        /// <summary>
        /// Turns off the character, buffs, damage and movement at once and sets invulnerability.
        /// Deactivating the GameObject waits until the end of the frame, so the other calls in this
        /// frame still run on an active object.
        /// </summary>
        public void DisableEnemy()
        {
            this.DisableCharacter(true);
            this.buffable.ClearAllBuff();
            this.enemyDamageable.Enable(false);
            this.enemyDamageable.SetInvulnerability(true);
            this.enemyMoveable.SetMoveEnable(false);
            this.FrameEndExecute(
                delegate ()
                {
                    this.gameObject.SetActive(false);
                    return;
                }
            );
            return;
        }
        
        /// <summary>
        /// Brings back a disabled boss in crazy mode with invulnerability cleared. Damage intake
        /// and attacks stay off here; HealHp turns them back on when its refill ends, and the skill
        /// loop restarts after a full skill_1_SkillCd.
        /// </summary>
        public void EnemyCrazyShow(float healRate)
        {
            this.gameObject.SetActive(true);
            this.enemyDamager.OnPushGo();
            this.enemyState = EnemyState.Walk;
            this.enemyState = EnemyState.Idle;
            this.isCrazy = true;
            this.DisableCharacter(false);
            this.enemyDamageable.Enable(false);
            this.enemyDamageable.SetInvulnerability(false);
            this.enemyDamager.Enable(false);
            this.HealHp(healRate);
            this.DelayExecute(this.skill_1_SkillCd, this.WaitUseSkill1);
            return;
        }
        
        /// <summary>
        /// Spreads the heal over 100 callbacks. For example, healRate 0.5 with MaxHp 1000 gives
        /// totalHeal 500 and 5 per call. Integer division drops any remainder, so 0.5 × 1050 = 525
        /// heals 500. The final callback turns damage intake, movement and attacks back on and
        /// hides the world health bar.
        /// </summary>
        public void HealHp(float healRate)
        {
            var totalHeal = ((int)(healRate * this.enemyDamageable.MaxHp));
            var eachHeal = (totalHeal / 100);
            // The screen health bar panel is set up from the current values before healing starts.
            ui.SingletonPanel<ui.GameUi_Map4_BossHpBarPanel>.Instance.InitHp(this.enemyDamageable.CurHp, this.enemyDamageable.MaxHp);
            Debug.Log(string.Format("{0} {1}", this.enemyDamageable.CurHp, healRate));
            this.LoopDelayExecute(
                0.03f, 
                100, 
                delegate (int index)
                {
                    this.enemyDamageable.GainHealth(eachHeal);
                    return;
                }, 
                delegate ()
                {
                    this.enemyDamageable.Enable(true);
                    this.enemyDamageable.worldHpBar.SetActive(false);
                    this.enemyMoveable.SetMoveEnable(true);
                    this.enemyDamager.Enable(true);
                    return;
                });
            return;
        }
        
        private void TransformMove()
        {
            return;
        }
        
        protected override void PlayDeadFx()
        {
            return;
        }
        
        protected override void DieWithOutAnim()
        {
            return;
        }
        
        /// <summary>
        /// Entering Skill_1 or Skill_2 starts the undying-rage buff, which AnimatorStateComplete
        /// removes. Entering Attack_1 or Attack_2 puts the damager into its attack state.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            var state = this.CurState;
            if (state == Map_4_Boss_State.Skill_1 || state == Map_4_Boss_State.Skill_2)
            {
                this.buffable.AddUnstackableBuff<other.Buff_UndyingRage>(this).StartBuff();
                return;
            }
            
            if (state == Map_4_Boss_State.Attack_1 || state == Map_4_Boss_State.Attack_2)
            {
                this.enemyDamager.EnterAttackState();
            }
            
            return;
        }
        
        /// <summary>
        /// Attack and skill animations return the boss to Idle, and skills also drop the buff
        /// first. Dead animations finish the death. Other states are left alone.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch (this.CurState)
            {
                case Map_4_Boss_State.Attack_1:
                case Map_4_Boss_State.Attack_2:
                    this.enemyState = EnemyState.Idle;
                    return;
                case Map_4_Boss_State.Skill_1:
                case Map_4_Boss_State.Skill_2:
                    this.buffable.RemoveUnstackableBuff<other.Buff_UndyingRage>();
                    this.enemyState = EnemyState.Idle;
                    return;
                case Map_4_Boss_State.Dead_1:
                case Map_4_Boss_State.Dead_2:
                    this.OnDeadAnimComplete();
                    return;
            }
            
            return;
        }
    }
}
