using data;
using game;
using game.Bullet;
using game.Other;
using item;
using other;
using pick;
using plug;
using skill;
using so;
using soldier;
using UnityEngine;

namespace hero
{
    /// <summary>
    /// Base of every hero. Load brings the chosen hero into the level; it is placed, like a tower,
    /// on a tower place by its move skill (its first move is its birth), shoots the enemies in its
    /// range and casts its three skills from the skill bar or their keys. The states are the
    /// HeroAnimController's; the clip events call AttackTrigger.
    /// </summary>
    public class BaseHero : BaseCharacter
    {
        /// <summary>
        /// The hero of the level now, or null.
        /// </summary>
        public static BaseHero Hero { get; set; }

        #region 数据

        public HeroData data;

        /// <summary>
        /// This hero's parameters, taken from its data when it is made.
        /// </summary>
        public HeroParameter tempParameter { get; protected set; }

        public override string poolId => data.Name;

        #endregion

        #region 组件

        public HeroAnimController animator { get; protected set; }

        public virtual Hero_Damager damager { get; protected set; }

        public HeroMoveable HeroMoveable { get; protected set; }

        public HeroPickable pickable { get; protected set; }

        public HeroThrowRange HeroThrowRange { get; protected set; }

        public HeroSkillManager skillManager { get; protected set; }

        /// <summary>
        /// The tower place the hero stands on or goes to.
        /// </summary>
        protected TowerPickableKeeper towerPickableKeeper;

        #endregion

        #region 状态

        /// <summary>
        /// Reading gives the animator's state; writing plays it (skills, teleports and the birth
        /// take over from any state and play to their end).
        /// </summary>
        public HeroState heroState
        {
            get => animator.CurState;
            protected set => animator.SetAnim(value);
        }

        private bool enable;

        /// <summary>
        /// True once the hero has been born on its first place; until then it neither attacks nor
        /// casts its skills. The skills' input follows it (a skill aimed before it kept them off).
        /// </summary>
        public bool Enable
        {
            get => enable;
            protected set
            {
                enable = value;
                skillManager?.LockNormalSkill(value);
            }
        }

        /// <summary>
        /// True while a skill or a teleport of the hero is under way.
        /// </summary>
        protected bool duringSkill;

        /// <summary>
        /// True until the hero is born: the first move picks its place with the skill checker.
        /// </summary>
        public bool firstMove { get; set; }

        public bool stateLock => animator.stateLock;

        public virtual bool heroCanMove => !duringSkill && !stateLock;

        public bool heroCanTeleOut => heroCanMove && heroState != HeroState.TeleOut && heroState != HeroState.TeleIn;

        #endregion

        #region 加载

        /// <summary>
        /// Brings the hero of data into the level, waiting to be placed.
        /// </summary>
        public static BaseHero Load(HeroData data)
        {
            Hero = PoolManager.Instance.PopObj<BaseHero>(data.Name, data.Path);
            return Hero;
        }

        /// <summary>
        /// The hero is BaseHero.Hero from here on, since its skills read the hero's saved levels
        /// through it while they are made.
        /// </summary>
        protected override void ComponentInit()
        {
            Hero = this;
            GetComponent<BaseHero_Audio>().Init();
            tempParameter = data.Parameter.CreateParameter();
            base.ComponentInit();
            HeroMoveable = new HeroMoveable(this);
            pickable = new HeroPickable(this);
            HeroThrowRange = GetComponentInChildren<HeroThrowRange>();
            Mono_Singleton<MarkPoint>.Instance.SetHeroThrowRange(HeroThrowRange);
            SetAnimator();
            SetDamager();
            skillManager = new HeroSkillManager(this);
        }

        protected virtual void SetAnimator()
        {
            animator = new HeroAnimController(this);
        }

        protected virtual void SetDamager()
        {
            var damagerRealize = new DamagerRealize(this, tempParameter.damagerParameter);
            damager = new Hero_Damager(damagerRealize, this);
        }

        /// <summary>
        /// A popped hero waits to be placed: it is not enabled and its next move is its first.
        /// </summary>
        public override void OnPopObj()
        {
            base.OnPopObj();
            Hero = this;
            Enable = false;
            firstMove = true;
            duringSkill = false;
            transform.position = ObjPool.poolPos;
        }

        #endregion

        #region 攻击

        /// <summary>
        /// An idle hero attacks whenever its damager may.
        /// </summary>
        protected override void OnUpdate()
        {
            if (damager.CanPlayAtkAnim && heroState == HeroState.Idle)
            {
                heroState = HeroState.Ranged_Atk;
                FaceToTarget();
            }
        }

        /// <summary>
        /// Turns to the target of the attack.
        /// </summary>
        protected virtual void FaceToTarget()
        {
            HeroMoveable.FaceToTarget(damager.targetAttackPos);
        }

        /// <summary>
        /// Clip event of the attack animation.
        /// </summary>
        protected void AttackTrigger()
        {
            Attack();
        }

        /// <summary>
        /// Fires the hero's bullet at its target.
        /// </summary>
        protected virtual void Attack()
        {
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(data.BulletData, CenterPos,
                damager.targetAttackPos, (ColliderAttackEnemyDamager)damager, OnBulletHit);
        }

        protected virtual void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            PlayHitAudioFx();
        }

        #endregion

        #region 技能与移动

        /// <summary>
        /// A skill is cast: the hero turns to the cursor.
        /// </summary>
        public virtual void ChangeHeroFace()
        {
            HeroMoveable.FaceToTarget(GameCursor.worldPosition);
            duringSkill = true;
        }

        /// <summary>
        /// Plays the skill's animation; the player character plays its own cast with it.
        /// </summary>
        public virtual void HeroSkillState(HeroState state)
        {
            Player.PlayerController.Instance.PlayerUseSkill();
            heroState = state;
        }

        /// <summary>
        /// Moves the hero to place: a placed hero teleports out and in, one not yet placed is born
        /// there.
        /// </summary>
        /// <summary>
        /// A teleport to a free point rather than a tower place; only heroes that fight as a
        /// soldier take it.
        /// </summary>
        public virtual void HeroTeleport(Vector3 pos)
        {
        }

        public virtual void HeroTeleport(TowerPickableKeeper place)
        {
            towerPickableKeeper = place;
            heroState = Enable ? HeroState.TeleOut : HeroState.Born;
            if (heroState == HeroState.Born)
            {
                firstMove = false;
            }
            Mono_Singleton<MarkPoint>.Instance.RemoveHeroPickable();
        }

        /// <summary>
        /// The hero leaves its place.
        /// </summary>
        protected virtual void TeleOutStart()
        {
            duringSkill = true;
            BaseHero_Audio.BaseHeroAudio.HeroMoveFx.PlayClip();
            pickable.ImmediatePickUp();
        }

        /// <summary>
        /// The hero appears on its new place.
        /// </summary>
        protected virtual void TeleInStart()
        {
            pickable.ImmediatePutDown(towerPickableKeeper);
        }

        #endregion

        #region 动画回调

        public override void AnimatorStateEnter()
        {
            switch (heroState)
            {
                case HeroState.Born:
                    BaseHero_Audio.BaseHeroAudio.HeroBornFx.PlayClip();
                    ui.SingletonPanel<ui.GameUi_HeroSkill_Panel>.Instance.SkillPanelMove(true);
                    FxPlayer.PlayFx("Fx_HeroBorn", towerPickableKeeper.PutPosition);
                    pickable.ImmediatePutDown(towerPickableKeeper);
                    duringSkill = true;
                    break;
                case HeroState.Ranged_Atk:
                    damager.EnterAttackState();
                    break;
                case HeroState.TeleOut:
                    TeleOutStart();
                    break;
                case HeroState.TeleIn:
                    TeleInStart();
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (heroState)
            {
                case HeroState.Born:
                    Enable = true;
                    duringSkill = false;
                    heroState = HeroState.Idle;
                    break;
                case HeroState.TeleOut:
                    heroState = HeroState.TeleIn;
                    break;
                case HeroState.Ranged_Atk:
                    heroState = HeroState.Idle;
                    break;
                case HeroState.Skill_1:
                case HeroState.Skill_2:
                case HeroState.Skill_3:
                case HeroState.TeleIn:
                    duringSkill = false;
                    heroState = HeroState.Idle;
                    break;
            }
        }

        #endregion
    }
}
