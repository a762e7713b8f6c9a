using System.Collections.Generic;
using data;
using game;
using game.manager;
using item;
using other;
using plug;
using so;
using soldier;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Base of every enemy: walks its path by the direction of the segment it is on (the nav point
    /// gates of the path turn it at each corner), is blocked by the soldier that taunts it and
    /// fights it, hits the core at the end point, and pays its coins when it dies. The states are
    /// the EnemyAnimController's; clip events call AttackTrigger and SkillTrigger.
    /// </summary>
    public class BaseEnemy : BaseCharacter, IDamageable
    {
        #region 数据

        public EnemyData data;

        private EnemyParameter tempParameter;

        /// <summary>
        /// This enemy's parameters, taken from its data on first read, so a subclass can change
        /// them before the base init builds the components from them.
        /// </summary>
        public EnemyParameter TempParameter
        {
            get => tempParameter ??= data.Parameter.CreateParameter();
            protected set => tempParameter = value;
        }

        public string NameKey => data.Parameter.NameKey;

        public DamageableParameter DamageableParameter => TempParameter.damageableParameter;

        /// <summary>
        /// Pooled under the data's name, the id EnemyManager pops it with.
        /// </summary>
        public override string poolId => data.Name;

        #endregion

        #region 组件

        public EnemyAnimController animator { get; protected set; }

        public EnemyDamageable enemyDamageable { get; protected set; }

        public Enemy_Damager enemyDamager { get; protected set; }

        public EnemyMove enemyMoveable { get; protected set; }

        public BodySize bodySize { get; private set; }

        /// <summary>
        /// Where the player hangs when grabbing this enemy.
        /// </summary>
        public Transform grabPoint { get; private set; }

        /// <summary>
        /// Reading gives the animator's state; writing plays the state's animation (a locked state
        /// refuses it until its clip ends, Dead breaks any lock).
        /// </summary>
        public EnemyState enemyState
        {
            get => animator.CurState;
            set => animator.SetAnim(value);
        }

        /// <summary>
        /// Where the hit effect of the next melee attack shows: the centre of the soldier fought.
        /// </summary>
        protected Vector3 fxPos;

        #endregion

        #region 路径

        public string PathID { get; protected set; }

        protected List<Vector3> wayPoints = new List<Vector3>();

        public List<Vector3> WayPoints => wayPoints;

        public List<Vector3> pathPoints => wayPoints;

        /// <summary>
        /// Index of the last path point passed: the enemy walks the segment from curIndex to
        /// curIndex + 1.
        /// </summary>
        protected int curIndex;

        public int nextIndex => curIndex + 1;

        /// <summary>
        /// The nav point the enemy walks to.
        /// </summary>
        public NavPoint nextNav => PathManager.Instance.GetNavPoints(PathID)[nextIndex];

        /// <summary>
        /// Direction of the segment walked, from point curIndex to point curIndex + 1.
        /// </summary>
        public Vector2 currentDir
        {
            get
            {
                if (wayPoints.Count < 2)
                {
                    return Vector2.zero;
                }
                int index = Mathf.Clamp(curIndex, 0, wayPoints.Count - 2);
                return (wayPoints[index + 1] - wayPoints[index]).normalized;
            }
        }

        /// <summary>
        /// The way the body faces while walking: the segment's direction, or toward the target.
        /// </summary>
        public Vector2 currentFaceDir => isWalkToTarget ? (Vector2)(walkTarget - transform.position) : currentDir;

        /// <summary>
        /// Set by SetTarget: the enemy first walks straight to that point, then takes up its path.
        /// </summary>
        public bool isWalkToTarget { get; protected set; }

        private Vector3 walkTarget;

        protected bool isTouchCore;

        #endregion

        #region 生命流程

        protected override void ComponentInit()
        {
            SetHpByEditor();
            base.ComponentInit();
            bodySize = GetComponentInChildren<BodySize>();
            grabPoint = transform.Find("Body").Find("GrabPoint");
            SetAnimator();
            SetEnemyDamageable();
            SetEnemyDamager();
            SetEnemyMove();
        }

        /// <summary>
        /// Scales the hp by the difficulty editor's enemy hp step (100 percent leaves it).
        /// </summary>
        public virtual void SetHpByEditor()
        {
            int rate = LocalGameEditorThing.EnemyHp[LocalGameEditorThing.GetDataHandler().Data.Current_EnemyHp];
            TempParameter.damageableParameter.Hp = TempParameter.damageableParameter.Hp * rate / 100;
        }

        protected virtual void SetAnimator()
        {
            animator = new EnemyAnimController(this);
        }

        protected virtual void SetEnemyDamageable()
        {
            enemyDamageable = new EnemyDamageable(this);
        }

        protected virtual void SetEnemyDamager()
        {
            var damagerRealize = new DamagerRealize(this, TempParameter.damagerParameter);
            enemyDamager = new Enemy_Damager(damagerRealize, this);
        }

        protected virtual void SetEnemyMove()
        {
            enemyMoveable = new EnemyMove(TempParameter.moveableParameter, this);
        }

        /// <summary>
        /// A dead enemy does nothing more; otherwise it decides its state, then walks when its
        /// state and status let it.
        /// </summary>
        protected override void OnUpdate()
        {
            if (enemyState == EnemyState.Dead)
                return;
            CheckEnemyState();
            if (enemyMoveable.CanMove)
            {
                if (isWalkToTarget)
                    WalkToTarget();
                else
                    WalkToPathPoint();
            }
        }

        /// <summary>
        /// Blocked by its taunting soldier, the enemy faces it and swings when the soldier swings
        /// (not while its own attack cools down or the soldier is still walking in); free, it walks
        /// on while it has a path.
        /// </summary>
        protected virtual void CheckEnemyState()
        {
            if (enemyDamageable.isBlocking)
            {
                BaseSoldier tauntSoldier = enemyDamageable.tauntSoldier;
                enemyMoveable.FaceToTarget(tauntSoldier.FeetPos);
                if (enemyDamager.CantAtk || enemyDamager.isAtkCd || tauntSoldier.soldierState == SoldierState.WalkToEnemy)
                {
                    enemyState = EnemyState.Idle;
                }
                else if (tauntSoldier.isInAtkAnim)
                {
                    fxPos = tauntSoldier.CenterPos;
                    enemyState = EnemyState.Melee_Atk;
                }
            }
            else if (wayPoints.Count > 0)
            {
                enemyState = enemyMoveable.LockMove ? EnemyState.Idle : EnemyState.Walk;
            }
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            isTouchCore = false;
            isWalkToTarget = false;
            enemyState = EnemyState.Idle;
            Mono_Singleton<EnemyManager>.Instance.AddEnemy(this);
            BaseEvent<SceneEventCenter>.Instance.EventTrigger<BaseEnemy>("OnEnemySpawn", this);
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            Mono_Singleton<EnemyManager>.Instance.RemoveEnemy(this);
        }

        #endregion

        #region 初始化位置

        /// <summary>
        /// Puts the enemy at pos on path pathId, heading for point nextIndex; it walks the segment
        /// from point nextIndex - 1.
        /// </summary>
        public void InitEnemy(string pathId, Vector3 pos, int nextIndex)
        {
            PathID = pathId;
            wayPoints = new List<Vector3>(PathManager.Instance.GetPath(pathId));
            curIndex = nextIndex - 1;
            transform.position = pos;
            enemyMoveable.faceDirable.FaceToTarget(currentDir.x > 0);
        }

        /// <summary>
        /// Goes on toward nextNav from pos, as a replacement for an enemy that stood there.
        /// </summary>
        public void InitEnemy(NavPoint nextNav, Vector3 pos)
        {
            InitEnemy(nextNav.pathId, pos, nextNav.Index);
        }

        /// <summary>
        /// Comes out at pos (a summon, say) and takes up the open path nearest it: it walks
        /// straight onto that line, where the gates of its path turn it, and on toward the point
        /// ahead.
        /// </summary>
        public void InitEnemy(Vector3 pos)
        {
            NavPoint next = PathManager.Instance.NextNavNear(pos);
            InitEnemy(next, pos);
            SetTarget(PathManager.ClosestOnSegment(pos, next.previous.transform.position, next.transform.position));
        }

        /// <summary>
        /// The enemy walks straight to target before it takes up its path again.
        /// </summary>
        public void SetTarget(Vector3 target)
        {
            walkTarget = target;
            isWalkToTarget = true;
        }

        #endregion

        #region 移动

        /// <summary>
        /// Walks along the current segment's direction (backward while afraid).
        /// </summary>
        protected void WalkToPathPoint()
        {
            enemyMoveable.MoveDir();
        }

        /// <summary>
        /// Walks to the SetTarget point; there, it goes back to its path.
        /// </summary>
        protected void WalkToTarget()
        {
            if (!VectorThing.DisLongerThan(transform.position, walkTarget, 0.05f))
            {
                isWalkToTarget = false;
                return;
            }
            enemyMoveable.MoveToTarget(walkTarget);
        }

        /// <summary>
        /// Called by a gate of this enemy's path while the enemy touches it: the end point's gate
        /// hits the core; going forward the enemy walks on from the gate's point, going back it
        /// walks back along the segment before that point.
        /// </summary>
        public virtual void ChangeMoveDir(NavPoint navPoint)
        {
            if (navPoint.type == PointType.End)
            {
                if (!isTouchCore)
                {
                    TouchCore();
                }
                return;
            }
            if (enemyMoveable.isMoveBack)
            {
                curIndex = navPoint.type == PointType.Start ? 0 : navPoint.Index - 1;
            }
            else
            {
                curIndex = navPoint.Index;
            }
        }

        /// <summary>
        /// At the end point the enemy takes its lossHp from the core and leaves without paying
        /// coins.
        /// </summary>
        protected virtual void TouchCore()
        {
            isTouchCore = true;
            CoreManager.HitCore(data.Parameter.lossHp);
            enemyDamageable.ImiDie();
        }

        /// <summary>
        /// Where on the path the enemy stands: the foot of the perpendicular from its position onto
        /// the segment it walks.
        /// </summary>
        public Vector3 FindPathHitPos()
        {
            if (wayPoints.Count < 2)
            {
                return RealPos;
            }
            int index = Mathf.Clamp(curIndex, 0, wayPoints.Count - 2);
            return ProjectOnSegment(RealPos, wayPoints[index], wayPoints[index + 1]);
        }

        /// <summary>
        /// The path point the enemy will stand on after walking distance further.
        /// </summary>
        public Vector3 FindPathHitPos(float distance)
        {
            return GetExpectPos(distance, FindPathHitPos());
        }

        /// <summary>
        /// Where the enemy's feet will be after walking distance further along its path.
        /// </summary>
        public Vector3 GetFeetExpectPos(float distance)
        {
            return FeetPos + (FindPathHitPos(distance) - FindPathHitPos());
        }

        /// <summary>
        /// The point distance along this enemy's path from start (backward for a negative
        /// distance), starting on the segment it walks.
        /// </summary>
        protected Vector3 GetExpectPos(float distance, Vector3 start)
        {
            return GetExpectPos(distance, start, wayPoints, distance >= 0 ? nextIndex : curIndex);
        }

        /// <summary>
        /// The point distance along path pathId from start: forward through the points from index
        /// on, backward (negative distance) through the points from index down. previousEnd is
        /// where a walk backward stops, the first point of the path by default.
        /// </summary>
        protected Vector3 GetExpectPos(float distance, Vector3 start, string pathId, int index, int previousEnd = 0)
        {
            var points = pathId == PathID ? wayPoints : PathManager.Instance.GetPath(pathId);
            return GetExpectPos(distance, start, points, index, previousEnd);
        }

        private static Vector3 GetExpectPos(float distance, Vector3 start, List<Vector3> points, int index, int previousEnd = 0)
        {
            if (points.Count == 0)
            {
                return start;
            }
            Vector3 pos = start;
            float left = Mathf.Abs(distance);
            int step = distance >= 0 ? 1 : -1;
            int last = distance >= 0 ? points.Count - 1 : Mathf.Clamp(previousEnd, 0, points.Count - 1);
            index = Mathf.Clamp(index, 0, points.Count - 1);
            while (true)
            {
                Vector3 target = points[index];
                float segment = Vector3.Distance(pos, target);
                if (segment >= left)
                {
                    return Vector3.MoveTowards(pos, target, left);
                }
                left -= segment;
                pos = target;
                if (index == last)
                {
                    return pos;
                }
                index += step;
            }
        }

        private static Vector3 ProjectOnSegment(Vector3 pos, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float sqr = ab.sqrMagnitude;
            if (sqr <= 0)
            {
                return a;
            }
            float t = Mathf.Clamp01(Vector3.Dot(pos - a, ab) / sqr);
            return a + ab * t;
        }

        #endregion

        #region 攻击与技能

        /// <summary>
        /// Clip event of the attack animations.
        /// </summary>
        protected void AttackTrigger()
        {
            Attack();
        }

        /// <summary>
        /// Melee hit on the taunting soldier, with the slash effect where it stands.
        /// </summary>
        protected virtual void Attack()
        {
            FxPlayer.PlayFx("Fx_Slash", fxPos)?.RandomFlipX();
            if (enemyDamageable.isTaunt)
            {
                enemyDamager.NormalCauseDamage(enemyDamageable.tauntSoldier.soldierDamageable);
            }
        }

        /// <summary>
        /// Clip event of the skill animation.
        /// </summary>
        protected virtual void SkillTrigger()
        {
        }

        public virtual void UseSkill_1()
        {
        }

        protected virtual void OnSkillAnimComplete()
        {
        }

        public virtual void AfterTakeDamage(Damageable damageable)
        {
        }

        #endregion

        #region 死亡

        /// <summary>
        /// Killed: pays its coins, plays Dead and leaves the field; enemies that keep
        /// DieWithOutAnim as it is vanish at once in their death effect, the others play their
        /// death animation to its end (OnDeadAnimComplete).
        /// </summary>
        public virtual void OnDie()
        {
            if (!isTouchCore)
            {
                CoinManager.Instance.GiveCoinWithFx(HeadPos, TempParameter.deadCoin);
            }
            enemyState = EnemyState.Dead;
            DieRemove();
            DieWithOutAnim();
        }

        /// <summary>
        /// Takes the enemy out of the live enemies, out of the player's grip and out of the detail
        /// panel.
        /// </summary>
        protected virtual void DieRemove()
        {
            Mono_Singleton<EnemyManager>.Instance.RemoveEnemy(this);
            Player.PlayerController.Instance.grab.CheckRelease(this);
            HideDetail();
        }

        protected virtual void DieWithOutAnim()
        {
            PlayDeadFx();
            ReleaseObj();
        }

        protected virtual void OnDeadAnimComplete()
        {
            PlayDeadFx();
            ReleaseObj();
        }

        protected virtual void PlayDeadFx()
        {
            if (isTouchCore)
            {
                return;
            }
            bodySize.OnDead(Center);
        }

        /// <summary>
        /// Removed by the level or a skill, with its death effect but no coins and no animation.
        /// </summary>
        public virtual void DieWithOutDeadAnim()
        {
            DieRemove();
            PlayDeadFx();
            ReleaseObj();
        }

        #endregion

        #region 动画回调

        public override void AnimatorStateEnter()
        {
            switch (enemyState)
            {
                case EnemyState.Melee_Atk:
                case EnemyState.Ranged_Atk:
                case EnemyState.Bone_Melee_Atk:
                    enemyDamager.EnterAttackState();
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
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
                    // A skill that ends the enemy (the druid's change) has sent it to its pool.
                    if (!isInPool)
                    {
                        enemyState = EnemyState.Idle;
                    }
                    break;
                case EnemyState.Dead:
                    OnDeadAnimComplete();
                    break;
            }
        }

        #endregion

        public void DisableCharacter()
        {
            DisableCharacter(true);
        }

        public void ChangeState(EnemyState state)
        {
            enemyState = state;
        }
    }
}
