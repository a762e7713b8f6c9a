/*
 * Runs a hero soldier as a state machine: methods set soldierState, SuperPani_AnimController plays
 * the matching clip and decides which changes may interrupt, and the AnimatorStateEnter and
 * AnimatorStateComplete callbacks advance or reset the state. A melee attack snapshots up to three
 * enemy positions when it starts, and LancerAppear later fires targeted bullets at the live
 * enemies or at those positions. A teleport hides the body, blocks skill input and makes the
 * soldier invulnerable until the TeleIn clip completes. Death stores DeadPos for Resume.
 */
using System.Collections.Generic;
using DG.Tweening;
using Enemy;
using game;
using game.Bullet;
using hero;
using item;
using other;
using plug;
using skill;
using soldier;
using so;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace hero
{
    public class Soldier_SuperPani : BaseSoldier
    {
        /// <summary>
        /// Feet positions stored by FindTargetPos; LancerAppear falls back to them when fewer
        /// enemies remain.
        /// </summary>
        public List<Vector3> targetPosList = new List<Vector3>();
        [field: SerializeField] public BulletData bulletData;

        [field: SerializeField] public BulletData attackBulletData;

        [SerializeField] public Transform shotPoint_Left;
        [SerializeField] public Transform shotPoint_Right;

        public override SoldierType Type
        {
            get { return SoldierType.Hero; }
        }

        /// <summary>
        /// Holds the children of shotPoint_Left first, then those of shotPoint_Right, as filled in
        /// ComponentInit.
        /// </summary>
        public List<Transform> dirPoints { get; set; }

        /// <summary>
        /// Static, so every instance shares it: it is set on pool pop and cleared on pool push.
        /// </summary>
        public static bool hadSoldier { get; private set; }

        /// <summary>
        /// Null when BaseHero.Hero is not a Hero_SuperPani; ComponentInit needs it set.
        /// </summary>
        public Hero_SuperPani hero
        {
            get { return BaseHero.Hero as Hero_SuperPani; }
        }
        /// <summary>
        /// Skill_2 and Melee_Atk count as movable alongside idle and the walk states; every other
        /// state, such as Skill_1, Skill_3, TeleIn, Dead or ForceWalkToTarget, returns false.
        /// </summary>
        public bool CanMove
        {
            get
            {
                switch (soldierState)
                {
                    case SoldierState.Skill_2:
                    case SoldierState.Idle:
                    case SoldierState.Walk:
                    case SoldierState.WalkToEnemy:
                    case SoldierState.WalkToTarget:
                    case SoldierState.Melee_Atk:
                        return true;
                }

                return false;
            }
        }
        
        private Skill_Hero_SuperPani_1 skill_Hero_SuperPani_1;
        private Skill_Hero_SuperPani_2 skill_Hero_SuperPani_2;
        private Skill_Hero_SuperPani_3 skill_Hero_SuperPani_3;

        /// <summary>
        /// Builds a new Flag at the pool position, adds one soldier from data and returns it; the
        /// as cast yields null if that soldier is not a Soldier_SuperPani.
        /// </summary>
        public static Soldier_SuperPani LoadSuperPani(SoldierData data)
        {
            Flag flag = new Flag(ObjPool.poolPos, 0);
            flag.AddSoldier(data);
            return flag.soldierList[0] as Soldier_SuperPani;
        }
        protected override void ComponentInit()
        {
            base.ComponentInit();

            dirPoints = new List<Transform>();
            for (int index = 0; index < shotPoint_Left.childCount; index++)
            {
                dirPoints.Add(shotPoint_Left.GetChild(index));
            }
            for (int index = 0; index < shotPoint_Right.childCount; index++)
            {
                dirPoints.Add(shotPoint_Right.GetChild(index));
            }
            // Skill slots 0, 1 and 2 are fixed; a slot that holds another skill type leaves its
            // field null.
            skill_Hero_SuperPani_1 = hero.skillManager.GetSkill(0) as Skill_Hero_SuperPani_1;
            skill_Hero_SuperPani_2 = hero.skillManager.GetSkill(1) as Skill_Hero_SuperPani_2;
            skill_Hero_SuperPani_3 = hero.skillManager.GetSkill(2) as Skill_Hero_SuperPani_3;
        }
        protected override void SetAnimator()
        {
            animator = new SuperPani_AnimController(this);
        }

        #region OnPopOrOnPush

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

        #endregion

        #region 婊戜笅鍔熻兘

        public Vector3 DeadPos { get; set; }
        /// <summary>
        /// Places the soldier without a teleport. soldierDamageable is disabled, body is looked up
        /// here for the later teleport methods, and the flag's gather point sits 0.05 along x from
        /// pos.
        /// </summary>
        public void BornToPoint(Vector3 pos)
        {
            soldierDamageable.Enable(false);
            body = transform.Find("Body");
            soldierState = SoldierState.Idle;
            flag.gatherPos = pos + new Vector3(0.05f, 0);
            soldierMove.faceDirable.FaceToTarget(new Vector2(999, 0));
            transform.position = pos;
        }

        /// <summary>
        /// Sends the soldier back to where it died, using the TeleIn state and a forced move to
        /// DeadPos; AnimatorStateComplete returns it to Idle when the TeleIn clip ends.
        /// </summary>
        public void Resume()
        {
            soldierState = SoldierState.TeleIn;
            SetForceMove(DeadPos, DeadPos);
            flag.FlagResetPos(DeadPos);
        }

        /// <summary>
        /// Re-sorts the enemies so targetEnemy is current and faces it. The soldier waits in Idle
        /// while the melee cooldown runs and enters Melee_Atk only once the cooldown is over.
        /// </summary>
        protected override void MeleeAtk()
        {
            meleeDamager.SortEnemy();
            var enemy = meleeDamager.targetEnemy;
            soldierMove.FaceToTarget(enemy.RealPos);
            if (meleeDamager.isAtkCd)
            {
                soldierState = SoldierState.Idle;
            }
            else
            {
                soldierState = SoldierState.Melee_Atk;
            }
        }

        /// <summary>
        /// SummonToPoint and TeleportIn hide and show this during a teleport.
        /// </summary>
        private Transform body;

        /// <summary>
        /// Plays the teleport effect at the current spot, then locks the soldier down for the jump:
        /// skill input is turned off, the soldier becomes invulnerable, the status controller is
        /// removed, the body is hidden and the state becomes TeleIn.
        /// </summary>
        public void SummonToPoint(Vector3 pos)
        {
            FxPlayer.PlayFx("Fx_GodPani_Teleport", CenterPos);

            soldierMove.FaceToTarget(pos);
            meleeDamager.SoldierRemoveTaunt();
            Hero_Audio_SuperPani.Instance.Hero_SuperPani_Move_Fx.PlayClip();
            Class_Singleton<HeroSkill_InputAction>.Instance.Enable(false);
            soldierDamageable.SetInvulnerability(true);
            StatusContainer.RemoveController(true);
            body.gameObject.SetActive(false);
            soldierState = SoldierState.TeleIn;
            
            // The flag must move before TeleportIn runs, because TeleportIn places the soldier at
            // flag.gatherPoint; for the 0.3 s in between, the body stays hidden.
            this.DelayExecute(0.3f, () =>
            {
                flag.FlagResetPos(pos);
                TeleportIn();
            });
        }

        private void TeleportIn()
        {
            transform.position = flag.gatherPoint;
            body.gameObject.SetActive(true);
            FxPlayer.PlayFx("Fx_GodPani_Teleport", CenterPos);
        }

        /// <summary>
        /// An enemy within melee reach takes priority; otherwise InFlagRangeAndNotAtk decides.
        /// </summary>
        protected override void CheckSoldierState()
        {
            if (meleeDamager.isAttackEnemy)
            {
                MeleeAtk();
                return;
            }

            InFlagRangeAndNotAtk();
        }

        /// <summary>
        /// Runs when Melee_Atk is entered and replaces targetPosList with the feet positions of the
        /// first one to three Damageables. It reads index 0 without a check, so at least one entry
        /// must be present.
        /// </summary>
        private void FindTargetPos()
        {
            var enemy = meleeDamager.Damageables[0].go.FeetPos;
            targetPosList = new List<Vector3>();
            targetPosList.Add(enemy);
            if (meleeDamager.Damageables.Count > 1)
            {
                var enemy1 = meleeDamager.Damageables[1].go.FeetPos;
                targetPosList.Add(enemy1);

            }
            if (meleeDamager.Damageables.Count > 2)
            {
                var enemy2 = meleeDamager.Damageables[2].go.FeetPos;
                targetPosList.Add(enemy2);

            }
        }

        /// <summary>
        /// Fires three bullets, starting with slot 2. Each slot aims at the live enemy with that
        /// index, or else at the stored position with that index and no target. Example: with one
        /// live enemy and three stored positions, slots 2 and 1 go to stored positions and slot 0
        /// goes to the live enemy.
        /// </summary>
        protected void LancerAppear()
        {
            meleeDamager.SortEnemy();
            if (meleeDamager.Damageables.Count > 2)
            {
                Damageable enemy = meleeDamager.Damageables[2];
                BulletManager.Instance.ShotTargetEnemy<TargetBullet>(attackBulletData, enemy.go.FeetPos,
                    enemy.go.FeetPos, enemy, meleeDamager);
            }
            else
            {
                if (targetPosList.Count > 2)
                    BulletManager.Instance.ShotTargetEnemy<TargetBullet>(attackBulletData, targetPosList[2],
                        targetPosList[2], null, meleeDamager);
            }

            if (meleeDamager.Damageables.Count > 1)
            {
                Damageable enemy = meleeDamager.Damageables[1];
                BulletManager.Instance.ShotTargetEnemy<TargetBullet>(attackBulletData, enemy.go.FeetPos,
                    enemy.go.FeetPos, enemy, meleeDamager);
            }
            else
            {
                if (targetPosList.Count > 1)
                    BulletManager.Instance.ShotTargetEnemy<TargetBullet>(attackBulletData, targetPosList[1],
                        targetPosList[1], null, meleeDamager);
            }

            if (meleeDamager.Damageables.Count > 0)
            {
                Damageable enemy = meleeDamager.Damageables[0];
                BulletManager.Instance.ShotTargetEnemy<TargetBullet>(attackBulletData, enemy.go.FeetPos,
                    enemy.go.FeetPos, enemy, meleeDamager);
            }
            else
            {
                // Unlike slots 1 and 2, this fallback has no count check; it relies on
                // FindTargetPos having stored position 0.
                BulletManager.Instance.ShotTargetEnemy<TargetBullet>(attackBulletData, targetPosList[0],
                    targetPosList[0], null, meleeDamager);
            }
        }

        protected override void Attack()
        {
        }

        public override void PlayATkAudioFx()
        {
            Hero_Audio_SuperPani.Instance.Hero_SuperPani_Atk_Fx.PlayClip();
        }

        public void Skill_1()
        {
            soldierState = SoldierState.Skill_1;
        }

        public void Skill_2()
        {
            soldierState = SoldierState.Skill_2;
        }
        public void Skill_3()
        {
            soldierState = SoldierState.Skill_3;
        }

        private void Skill_1_Trigger()
        {
            skill_Hero_SuperPani_1.Skill_CauseDamage();
        }

        private void Skill_2_Trigger()
        {

        }
        private void Skill_3_Trigger()
        {
            skill_Hero_SuperPani_3.Skill_CauseDamage();
        }

        public void Skill_1_ExpOnMax(Damageable damageable)
        {
        }

        #endregion

        #region Dead

        public override void OnDie()
        {
            // DeadPos is read before base.OnDie runs, so Resume gets the spot where the soldier
            // fell.
            DeadPos = transform.position;
            base.OnDie();
            hero.HeroDead();
            BaseHero_Audio.BaseHeroAudio.HeroMoveFx.PlayClip();
        }

        #endregion

        #region Anim

        /// <summary>
        /// Entering Melee_Atk also snapshots targets for LancerAppear; entering Skill_2 only puts
        /// the damager into its attack state.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            switch (soldierState)
            {
                case SoldierState.Melee_Atk:
                    meleeDamager.EnterAttackState();
                    FindTargetPos();
                    break;
                case SoldierState.Skill_2:
                    meleeDamager.EnterAttackState();
                    break;
            }
        }

        /// <summary>
        /// Ends a locking clip. Dead calls ReleaseObj, attack and skill states fall back to Idle,
        /// and TeleIn undoes the input, invulnerability and controller lockdown set up by
        /// SummonToPoint.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch (soldierState)
            {
                case SoldierState.Dead:
                    ReleaseObj();
                    break;

                case SoldierState.Melee_Atk:
                case SoldierState.Skill_1:
                case SoldierState.Skill_2:
                case SoldierState.Skill_3:
                    soldierState = SoldierState.Idle;
                    break;
                case SoldierState.TeleIn:
                    Class_Singleton<HeroSkill_InputAction>.Instance.Enable(true);
                    soldierDamageable.SetInvulnerability(false);
                    StatusContainer.RemoveController();
                    soldierState = SoldierState.Idle;
                    break;
            }
        }

        #endregion
    }
    /// <summary>
    /// Maps this hero's soldier states to animator clips and adds its own rules for which state
    /// changes may interrupt the current one.
    /// </summary>
    public class SuperPani_AnimController : SoldierAnimController
    {
        public SuperPani_AnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        /// <summary>
        /// Several states share a clip: all walk variants use state_Walk, and Freeze and GameOver
        /// use state_Idle. Attacks, skills, teleports, Dead, Freeze and GameOver are then
        /// registered through AddLockState.
        /// </summary>
        protected override void SetStateDic()
        {
            animStateHashDic = new Dictionary<SoldierState, int>
            {
                { SoldierState.Idle, AnimaHash.state_Idle },
                { SoldierState.Melee_Atk, AnimaHash.state_MeleeAtk },
                { SoldierState.Skill_1, AnimaHash.state_Skill_1 },
                { SoldierState.Skill_2, AnimaHash.state_Skill_2 },
                { SoldierState.Skill_3, AnimaHash.state_Skill_3 },
                { SoldierState.WalkToTarget, AnimaHash.state_Walk },
                { SoldierState.WalkToEnemy, AnimaHash.state_Walk },
                { SoldierState.ForceWalkToTarget, AnimaHash.state_Walk },
                { SoldierState.Walk, AnimaHash.state_Walk },
                { SoldierState.TeleIn, AnimaHash.state_TeleIn },
                { SoldierState.TeleOut, AnimaHash.state_TeleOut },
                { SoldierState.Dead, AnimaHash.state_Dead },
                { SoldierState.Freeze, AnimaHash.state_Idle },
                { SoldierState.GameOver, AnimaHash.state_Idle }
            };
            
            CurState = SoldierState.Idle;
            AddLockState(SoldierState.Melee_Atk);
            AddLockState(SoldierState.Skill_1);
            AddLockState(SoldierState.Skill_2);
            AddLockState(SoldierState.Skill_3);
            AddLockState(SoldierState.TeleIn);
            AddLockState(SoldierState.TeleOut);
            AddLockState(SoldierState.Dead);
            AddLockState(SoldierState.Freeze);
            AddLockState(SoldierState.GameOver);
        }

        /// <summary>
        /// Melee_Atk returns false at once; every other state defers to the base check.
        /// </summary>
        protected override bool CheckSkillLockState()
        {
            if (CurState == SoldierState.Melee_Atk)
                return false;
            return base.CheckSkillLockState();
        }

        /// <summary>
        /// Collapses state variants onto one clip before the lookup, then restarts that clip from
        /// time 0 on layer 0. Any state that reaches the default branch needs its own entry in
        /// animStateHashDic.
        /// </summary>
        protected override void ChangeAnimState(int state)
        {
            CurState = (SoldierState) state;

            switch (CurState)
            {
                case SoldierState.Walk:
                case SoldierState.WalkToTarget:
                case SoldierState.WalkToEnemy:
                case SoldierState.ForceWalkToTarget:
                    animState = SoldierState.Walk;
                    break;
                case SoldierState.Freeze:
                case SoldierState.GameOver:
                    animState = SoldierState.Idle;
                    break;
                default:
                    animState = CurState;
                    break;
            }

            animator.Play(animStateHashDic[animState], 0, 0);
        }

        /// <summary>
        /// The checks run in order. Dead and GameOver never yield, Dead may replace any other
        /// state, and Skill_1, Skill_3 and TeleIn cannot be cut short. After that the base rule
        /// applies, and if it refuses, Skill_1, Skill_3 and TeleIn may still start. Example: in
        /// Skill_2, a request for Skill_3 passes even when the base refuses it.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            switch (CurState)
            {
                case SoldierState.Dead:
                case SoldierState.GameOver:
                    return false;
            }

            if (CurState != SoldierState.Dead && newState == (int) SoldierState.Dead)
                return true;
            
            switch (CurState)
            {
                case SoldierState.Skill_1:
                case SoldierState.Skill_3:
                case SoldierState.TeleIn:
                    return false;
            }
            if (!base.ForceChangeState(newState))
            {
                switch ((SoldierState) newState)
                {
                    case SoldierState.Skill_1:
                    case SoldierState.Skill_3:
                    case SoldierState.TeleIn:
                        return true;
                }
            }
            else
                return true;

            return false;
        }
    }

}
