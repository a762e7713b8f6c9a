using data;
using Enemy;
using game;
using item;
using other;
using plug;
using so;
using UnityEngine;

namespace soldier
{
    /// <summary>
    /// Base of every soldier: it stands at its place by its flag, walks to the fight position of
    /// the enemy its damager holds (the one it blocks) and swings there, walks back when there is
    /// none, and leaves through its death animation. The states are the SoldierAnimController's;
    /// the clip events call AttackTrigger.
    /// </summary>
    public class BaseSoldier : BaseCharacter, IDamageable
    {
        #region 数据

        public SoldierData data;

        private SoldierParameter tempParameter;

        /// <summary>
        /// This soldier's parameters, a copy of its data's taken on first read, so a subclass can
        /// change them before the base init builds the components from them without changing the
        /// data the next soldier of the kind is made from (CreateParameter would share the
        /// damager and damageable parameters, and each new slime would add its form's hp again).
        /// </summary>
        public SoldierParameter TempParameter
        {
            get => tempParameter ??= JsonUtility.FromJson<SoldierParameter>(JsonUtility.ToJson(data.Parameter));
            protected set => tempParameter = value;
        }

        public DamageableParameter DamageableParameter => TempParameter.damageableParameter;

        /// <summary>
        /// Pooled under the data's name, the id SoldierManager.Load pops it with.
        /// </summary>
        public override string poolId => data.Name;

        public virtual SoldierType Type => SoldierType.Normal;

        /// <summary>
        /// The flag the soldier rallies at; the flag that adds the soldier sets it, and it is
        /// cleared when the soldier goes back to its pool.
        /// </summary>
        public Flag flag { get; set; }

        /// <summary>
        /// Around the flag's gather point the soldiers of one flag stand this far apart.
        /// </summary>
        private const float standDistance = 0.8f;

        #endregion

        #region 组件

        public SoldierAnimController animator { get; protected set; }

        public SoldierDamageable soldierDamageable { get; protected set; }

        public Soldier_Damager meleeDamager { get; protected set; }

        protected IDamager iDamage;

        public SoldierMove soldierMove { get; protected set; }

        protected Transform Transform => transform;

        private Transform body;

        /// <summary>
        /// Reading gives the animator's state; writing plays the state's animation (a locked state
        /// refuses it until its clip ends; Dead and ForceWalkToTarget break a lock).
        /// </summary>
        public virtual SoldierState soldierState
        {
            get => animator.CurState;
            protected set => animator.SetAnim(value);
        }

        public virtual bool isInAtkAnim => soldierState == SoldierState.Melee_Atk;

        private Vector3 forceMoveTarget;

        #endregion

        #region 位置

        /// <summary>
        /// The soldier's own place at its flag: the first soldier stands on the gather point, the
        /// next ones around it. Without a flag, where it stands now.
        /// </summary>
        public Vector3 standTrans
        {
            get
            {
                if (flag == null)
                {
                    return RealPos;
                }
                int index = flag.soldierList.IndexOf(this);
                int count = flag.soldierList.Count;
                if (index <= 0 || count <= 1)
                {
                    return flag.gatherPoint;
                }
                float angle = 360f / (count - 1) * (index - 1) + 90f;
                return flag.gatherPoint + Quaternion.Euler(0, 0, angle) * Vector3.right * standDistance;
            }
        }

        protected virtual bool ToFarWithEnemy => VectorThing.DisLongerThan(RealPos, soldierDamageable.FightPos, 0.1f);

        protected virtual bool ToFarWithFlag => VectorThing.DisLongerThan(RealPos, standTrans, 0.1f);

        #endregion

        #region 生命流程

        protected override void ComponentInit()
        {
            SetHpByEditor();
            base.ComponentInit();
            body = transform.Find("Body");
            SetAnimator();
            SetDamageable();
            SetDamager();
            SetMove();
        }

        /// <summary>
        /// Scales the hp by the difficulty editor's ally hp step (100 percent leaves it).
        /// </summary>
        public virtual void SetHpByEditor()
        {
            int rate = LocalGameEditorThing.AllyHp[LocalGameEditorThing.GetDataHandler().Data.Current_AllyHp];
            TempParameter.damageableParameter.Hp = TempParameter.damageableParameter.Hp * rate / 100;
        }

        protected virtual void SetAnimator()
        {
            animator = new SoldierAnimController(this);
        }

        protected virtual void SetDamageable()
        {
            soldierDamageable = new SoldierDamageable(this, this);
        }

        protected virtual void SetDamager()
        {
            iDamage = new DamagerRealize(this, TempParameter.damagerParameter);
            meleeDamager = new Soldier_Damager(iDamage, this);
        }

        protected virtual void SetMove()
        {
            soldierMove = new SoldierMove(TempParameter.moveableParameter, this);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            soldierState = SoldierState.Idle;
            Mono_Singleton<SoldierManager>.Instance.AddSoldier(this);
            BaseEvent<SceneEventCenter>.Instance.EventTrigger<BaseSoldier>("OnSoldierSpawn", this);
        }

        /// <summary>
        /// Leaves the live soldiers and its flag.
        /// </summary>
        public override void OnPushObj()
        {
            base.OnPushObj();
            Mono_Singleton<SoldierManager>.Instance.RemoveSoldier(this);
            flag?.soldierList.Remove(this);
            flag = null;
        }

        /// <summary>
        /// A forced walk goes first; otherwise the soldier lets go of an enemy that drew it too far
        /// from its place, decides its state and walks to its fight position or to its place.
        /// </summary>
        protected override void OnUpdate()
        {
            if (soldierState == SoldierState.Dead)
                return;
            if (soldierState == SoldierState.ForceWalkToTarget)
            {
                ForceWalk();
                return;
            }
            CheckEnemyToFar();
            CheckSoldierState();
            switch (soldierState)
            {
                case SoldierState.WalkToEnemy:
                    soldierMove.Move(soldierDamageable.FightPos);
                    break;
                case SoldierState.WalkToTarget:
                    soldierMove.Move(standTrans);
                    break;
            }
        }

        protected virtual void CheckSoldierState()
        {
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
        /// Fights the enemy it holds: walks to the fight position beside it first, then swings
        /// whenever the attack is off cooldown.
        /// </summary>
        protected virtual void MeleeAtk()
        {
            BaseEnemy attackEnemy = meleeDamager.attackEnemy;
            soldierDamageable.FightPos = attackEnemy.enemyDamageable.GetMeleeFightPos(soldierDamageable);
            if (ToFarWithEnemy)
            {
                soldierMove.FaceToTarget(soldierDamageable.FightPos);
                soldierState = SoldierState.WalkToEnemy;
                return;
            }
            soldierMove.FaceToTarget(attackEnemy.FeetPos);
            soldierState = meleeDamager.isAtkCd ? SoldierState.Idle : SoldierState.Melee_Atk;
        }

        /// <summary>
        /// With nothing to fight the soldier goes back to its place and waits there.
        /// </summary>
        protected void InFlagRangeAndNotAtk()
        {
            if (ToFarWithFlag)
            {
                soldierMove.FaceToTarget(standTrans);
                soldierState = SoldierState.WalkToTarget;
            }
            else
            {
                soldierState = SoldierState.Idle;
            }
        }

        /// <summary>
        /// The enemy held is let go once it is farther from the soldier's place than the flag lets
        /// the soldier go (its attack range when the flag sets no distance); a swing in progress
        /// is finished first. A soldier that shoots holds none.
        /// </summary>
        protected virtual void CheckEnemyToFar()
        {
            if (soldierState == SoldierState.Melee_Atk || !meleeDamager.isAttackEnemy || meleeDamager.attackEnemy == null)
                return;
            float range = flag != null && flag.distance > 0 ? flag.distance : TempParameter.damagerParameter.AtkRange;
            if (VectorThing.DisLongerThan(meleeDamager.attackEnemy.RealPos, standTrans, range))
            {
                meleeDamager.SoldierRemoveTaunt();
            }
        }

        #endregion

        #region 外部控制

        /// <summary>
        /// Puts the soldier at from and walks it to target whatever happens around it.
        /// </summary>
        public void SetForceMove(Vector3 from, Vector3 target)
        {
            transform.position = from;
            forceMoveTarget = target;
            meleeDamager.SoldierRemoveTaunt();
            soldierState = SoldierState.ForceWalkToTarget;
        }

        private void ForceWalk()
        {
            if (!VectorThing.DisLongerThan(RealPos, forceMoveTarget, 0.1f))
            {
                soldierState = SoldierState.Idle;
                return;
            }
            soldierMove.Move(forceMoveTarget);
        }

        public void SetPosition(Vector3 pos)
        {
            transform.position = pos;
        }

        public void ChangeState(SoldierState state)
        {
            soldierState = state;
        }

        public void HideBody()
        {
            body.gameObject.SetActive(false);
        }

        public void ShowBody()
        {
            body.gameObject.SetActive(true);
        }

        #endregion

        #region 攻击

        /// <summary>
        /// Clip event of the attack animation.
        /// </summary>
        protected void AttackTrigger()
        {
            Attack();
        }

        /// <summary>
        /// Hits the enemy held, with the slash effect on it.
        /// </summary>
        protected virtual void Attack()
        {
            FxPlayer.PlayFx("Fx_Slash", meleeDamager.targetAttackPos)?.RandomFlipX();
            meleeDamager.MeleeTargetCauseDamage();
        }

        public virtual void AfterTakeDamage(Damageable damageable)
        {
        }

        #endregion

        #region 死亡

        /// <summary>
        /// Killed: lets go of its enemy and plays its death animation, whose end returns it to the
        /// pool.
        /// </summary>
        public virtual void OnDie()
        {
            meleeDamager.SoldierRemoveTaunt();
            soldierState = SoldierState.Dead;
            PlayDeadAudioFx();
        }

        /// <summary>
        /// Removed without dying: it goes back to its pool at the end of the frame, so a caller
        /// walking the soldier lists can go on.
        /// </summary>
        public virtual void DieWithOutDeadAnim()
        {
            DisableCharacter(true);
            meleeDamager.SoldierRemoveTaunt();
            this.FrameEndExecute(() =>
            {
                if (!isInPool)
                {
                    ReleaseObj();
                }
            });
        }

        #endregion

        #region 动画回调

        public override void AnimatorStateEnter()
        {
            switch (soldierState)
            {
                case SoldierState.Melee_Atk:
                case SoldierState.Ranged_Atk:
                    meleeDamager.EnterAttackState();
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (soldierState)
            {
                case SoldierState.Dead:
                    ReleaseObj();
                    break;
                case SoldierState.Melee_Atk:
                case SoldierState.Ranged_Atk:
                case SoldierState.Skill:
                    soldierState = SoldierState.Idle;
                    break;
            }
        }

        #endregion
    }
}
