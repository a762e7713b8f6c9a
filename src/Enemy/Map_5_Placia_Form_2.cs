using System.Collections.Generic;
using game.manager;
using item;
using other;
using plug;
using tower;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Placia's second form, the last fight of 5-3. Level_5_3_Boss places her during the cutscene
    /// and starts the fight with BornLock; from then on she fights the soldiers that hold her and
    /// uses two skills on their own timers. Skill 1 holds the nearest tower (Skill_1_Loop) and then
    /// destroys it (Skill_1_Trigger). Skill 3 opens portals around her (Skill_3_Loop) that each
    /// bring an enemy through (Skill_3_Trigger). Light reaching her during either loop breaks the
    /// skill: the held tower is let go or the portals fail, and she stays dizzy for stunTime
    /// before that skill's cooldown starts again; at any other moment the light only glances off
    /// her for 0.5 s. Her death ends the level.
    /// </summary>
    public class Map_5_Placia_Form_2 : InfantryEnemy, IPlayerLight, so.BossEnemy
    {
        [SerializeField] private float skill_1_firstUseCd = 6f;
        [SerializeField] private float skill_1_Cd = 18f;
        [SerializeField] private float skill_1_Stage_Time = 5f;

        [SerializeField] private float skill_3_firstUseCd = 12f;
        [SerializeField] private float skill_3_Cd = 18f;
        [SerializeField] private float skill_3_Stage_Time = 5f;

        /// <summary>
        /// Portals of one cast, placed evenly on a circle of portalDistance around her feet.
        /// </summary>
        [SerializeField] private int portalCount = 2;
        [SerializeField] private float portalDistance = 3f;

        [SerializeField] private float stunTime = 3f;

        private Map_5_Placia_Form_2_EnemyAnimController placia_Form_2_Animator;

        private TowerPickableKeeper towerPickableKeeper;
        private TowerPickableKeeper heldKeeper;
        private BaseTower heldTower;

        private readonly List<Level_5_3_Boss_Portal> portals = new List<Level_5_3_Boss_Portal>();

        /// <summary>
        /// The portal count of every cast so far, so each portal brings the next enemy of the
        /// portals' list.
        /// </summary>
        private int summonIndex;

        private Map_5_Placia_Form_2_State PlaciaForm2State
        {
            get => placia_Form_2_Animator.CurBossState;
            set => placia_Form_2_Animator.SetAnim(value);
        }

        /// <summary>
        /// Walk counts as idle, so a skill can start while she moves.
        /// </summary>
        private bool isIdle => PlaciaForm2State == Map_5_Placia_Form_2_State.Idle ||
                               PlaciaForm2State == Map_5_Placia_Form_2_State.Walk;

        private bool isSkill_1_CanUse => isIdle && FindPickableKeeper();

        private bool isSkill_3_CanUse => isIdle;

        protected override void SetAnimator()
        {
            placia_Form_2_Animator = new Map_5_Placia_Form_2_EnemyAnimController(this);
            animator = placia_Form_2_Animator;
        }

        protected override void SetEnemyMove()
        {
            enemyMoveable = new BossMove(TempParameter.moveableParameter, this);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            heldKeeper = null;
            heldTower = null;
            portals.Clear();
            summonIndex = 0;
        }

        /// <summary>
        /// The fight starts: she cannot be hurt or moved for 1.5 s, facing left, then her hp bars
        /// come up and her skills start their first cooldowns.
        /// </summary>
        public void BornLock()
        {
            enemyDamageable.Enable(false);
            enemyMoveable.SetMoveEnable(false);
            enemyMoveable.FaceToTarget(new Vector3(-999f, 0f));
            this.DelayExecute(1.5f, () =>
            {
                enemyDamageable.Enable(true);
                enemyMoveable.SetMoveEnable(true);
                Mono_Singleton<Level_5_3_Boss_Hp_Bar>.Instance.Form_2_InitHp(enemyDamageable.CurHp, enemyDamageable.MaxHp);
                enemyDamageable.AddUpdateHpBarEvent(handle => Level_5_3_Boss_Hp_Bar.Instance.UpdateHp(handle.CurHp, handle.MaxHp));
                enemyDamageable.worldHpBar.AppearHpBar();
                this.DelayExecute(skill_1_firstUseCd, UseSkill_1);
                this.DelayExecute(skill_3_firstUseCd, UseSkill_3);
            });
        }

        /// <summary>
        /// Like the first form: a held soldier's swing is answered, otherwise she stands or walks.
        /// </summary>
        protected override void CheckEnemyState()
        {
            if (enemyDamageable.isBlocking)
            {
                var tauntSoldier = enemyDamageable.tauntSoldier;
                enemyMoveable.FaceToTarget(tauntSoldier.FeetPos);
                if (enemyDamager.CantAtk || enemyDamager.isAtkCd || tauntSoldier.soldierState == soldier.SoldierState.WalkToEnemy)
                {
                    PlaciaForm2State = Map_5_Placia_Form_2_State.Idle;
                }
                else if (tauntSoldier.isInAtkAnim)
                {
                    fxPos = tauntSoldier.CenterPos;
                    PlaciaForm2State = Map_5_Placia_Form_2_State.Melee_Atk;
                }
            }
            else if (wayPoints.Count > 0)
            {
                PlaciaForm2State = enemyMoveable.LockMove ? Map_5_Placia_Form_2_State.Idle : Map_5_Placia_Form_2_State.Walk;
            }
        }

        protected override void Attack()
        {
            FxPlayer.PlayFx("Fx_FinalBoss_Attack", fxPos)?.RandomFlipX();
            if (enemyDamageable.isTaunt)
            {
                enemyDamager.NormalCauseDamage(enemyDamageable.tauntSoldier.soldierDamageable);
            }
        }

        public override void PlayATkAudioFx()
        {
            Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_2_LaserFx.PlayClip();
        }

        #region Skill 1: 毁塔

        public override void UseSkill_1()
        {
            this.WaitExecute(() => isSkill_1_CanUse, () =>
            {
                DisableCharacter(true);
                heldKeeper = towerPickableKeeper;
                heldTower = (BaseTower)heldKeeper.pickable.go;
                heldKeeper.LockKeeper(true);
                heldTower.DisableCharacter(true);
                enemyMoveable.FaceToTarget(heldKeeper.PutPosition);
                PlaciaForm2State = Map_5_Placia_Form_2_State.Skill_1_Loop;
                this.DelayExecute(skill_1_Stage_Time, () =>
                {
                    // A stun or death may have ended the loop meanwhile.
                    if (PlaciaForm2State == Map_5_Placia_Form_2_State.Skill_1_Loop)
                    {
                        PlaciaForm2State = Map_5_Placia_Form_2_State.Skill_1_Trigger;
                    }
                });
            });
        }

        /// <summary>
        /// The nearest place within 10 that is on and holds a tower that is not held already.
        /// </summary>
        private bool FindPickableKeeper()
        {
            var keepers = FeetPos.FindCircleAllCollider<TowerPickableKeeper>(10f, game.Other.StaticValue.Layer_SceneInteractive);
            keepers.SortByDis(FeetPos);
            foreach (var keeper in keepers)
            {
                if (!keeper.disable && keeper.HadTower && !((BaseTower)keeper.pickable.go).disableCharacter)
                {
                    towerPickableKeeper = keeper;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// At the end of Skill_1_Trigger: the held tower, if it still stands there, is destroyed.
        /// </summary>
        private void DestroyHeldTower()
        {
            if (heldKeeper == null)
            {
                return;
            }
            BaseTower tower = heldTower;
            bool stillHeld = heldKeeper.pickable != null && heldKeeper.pickable.go == tower;
            ReleaseHeldTower();
            if (stillHeld)
            {
                Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_2_DestroyTowerFx.PlayClip();
                tower.DestroyTower();
            }
        }

        private void ReleaseHeldTower()
        {
            if (heldKeeper == null)
            {
                return;
            }
            heldKeeper.LockKeeper(false);
            heldTower.DisableCharacter(false);
            heldKeeper = null;
            heldTower = null;
        }

        private void RunSkill_1_Cd()
        {
            this.DelayExecute(skill_1_Cd, UseSkill_1);
        }

        #endregion

        #region Skill 3: 传送门

        public void UseSkill_3()
        {
            this.WaitExecute(() => isSkill_3_CanUse, () =>
            {
                DisableCharacter(true);
                OpenPortals();
                PlaciaForm2State = Map_5_Placia_Form_2_State.Skill_3_Loop;
                this.DelayExecute(skill_3_Stage_Time, () =>
                {
                    if (PlaciaForm2State == Map_5_Placia_Form_2_State.Skill_3_Loop)
                    {
                        PlaciaForm2State = Map_5_Placia_Form_2_State.Skill_3_Trigger;
                    }
                });
            });
        }

        private void OpenPortals()
        {
            portals.Clear();
            for (int i = 0; i < portalCount; i++)
            {
                float angle = 360f / portalCount * i;
                var portal = Level_5_3_Boss_Portal.Load();
                portal.transform.position = FeetPos + Quaternion.Euler(0, 0, angle) * Vector3.right * portalDistance;
                portal.PortalAppear();
                portals.Add(portal);
            }
        }

        /// <summary>
        /// Each portal brings the next enemy of its list through.
        /// </summary>
        private void PortalsSuccess()
        {
            if (portals.Count > 0)
            {
                Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_2_PortalSuccessFx.PlayClip();
            }
            foreach (var portal in portals)
            {
                portal.PortalSuccess(summonIndex);
                summonIndex++;
            }
            portals.Clear();
        }

        private void PortalsFailed()
        {
            foreach (var portal in portals)
            {
                portal.PortalFailed();
            }
            portals.Clear();
        }

        private void RunSkill_3_Cd()
        {
            this.DelayExecute(skill_3_Cd, UseSkill_3);
        }

        #endregion

        #region Light

        /// <summary>
        /// Light during a skill loop breaks that skill and stuns her; otherwise it glances off
        /// for 0.5 s.
        /// </summary>
        public void ShadowBreak()
        {
            switch (PlaciaForm2State)
            {
                case Map_5_Placia_Form_2_State.Skill_1_Loop:
                    ReleaseHeldTower();
                    Stun(RunSkill_1_Cd);
                    return;
                case Map_5_Placia_Form_2_State.Skill_3_Loop:
                    PortalsFailed();
                    Stun(RunSkill_3_Cd);
                    return;
            }
            StatusContainer.AddAbnormal(StateType.PlayerLightBlock, 0.5f);
        }

        public void ShadowResume()
        {
        }

        private void Stun(UnityEngine.Events.UnityAction afterStun)
        {
            DisableCharacter(true);
            StatusContainer.AddAbnormal(StateType.Dizzy);
            PlaciaForm2State = Map_5_Placia_Form_2_State.Dizzy;
            this.DelayExecute(stunTime, () =>
            {
                StatusContainer.RemoveAbnormal(StateType.Dizzy);
                DisableCharacter(false);
                PlaciaForm2State = Map_5_Placia_Form_2_State.Idle;
                afterStun();
            });
        }

        #endregion

        #region 死亡

        /// <summary>
        /// Her held tower and portals are let go and her death plays; then the death effect of
        /// 5-3 stops the waves, fells every other enemy and ends the level.
        /// </summary>
        public override void OnDie()
        {
            ReleaseHeldTower();
            PortalsFailed();
            Level_Audio_Level_5_3.Instance.Level_5_3_Boss_Dead_Fx.PlayClip();
            PlaciaForm2State = Map_5_Placia_Form_2_State.Dead;
            bodySize.DisableDeadFx(true);
            Level_5_3_Boss_Hp_Bar.Instance.PanelHide();
            DieRemove();
        }

        protected override void OnDeadAnimComplete()
        {
            Level_5_3_DeathEffect.Load().SetDeadFxWithCamera(this);
            base.OnDeadAnimComplete();
        }

        #endregion

        public override void AnimatorStateEnter()
        {
            switch (PlaciaForm2State)
            {
                case Map_5_Placia_Form_2_State.Melee_Atk:
                    enemyDamager.EnterAttackState();
                    break;
                case Map_5_Placia_Form_2_State.Skill_1_Loop:
                    Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_2_Skill_1_Loop_Fx.PlayClip();
                    break;
                case Map_5_Placia_Form_2_State.Skill_1_Trigger:
                    Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_2_Skill_1_Loop_Fx.StopClip();
                    Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_2_Skill_1_Trigger_Fx.PlayClip();
                    break;
                default:
                    Level_Audio_Level_5_3.Instance.Level_5_3_BossForm_2_Skill_1_Loop_Fx.StopClip();
                    break;
            }
        }

        /// <summary>
        /// A swing goes back to idle; a skill's trigger does its work, gives her back her moves and
        /// starts the skill's cooldown.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch (PlaciaForm2State)
            {
                case Map_5_Placia_Form_2_State.Melee_Atk:
                    PlaciaForm2State = Map_5_Placia_Form_2_State.Idle;
                    break;
                case Map_5_Placia_Form_2_State.Skill_1_Trigger:
                    DestroyHeldTower();
                    DisableCharacter(false);
                    PlaciaForm2State = Map_5_Placia_Form_2_State.Idle;
                    RunSkill_1_Cd();
                    break;
                case Map_5_Placia_Form_2_State.Skill_3_Trigger:
                    PortalsSuccess();
                    DisableCharacter(false);
                    PlaciaForm2State = Map_5_Placia_Form_2_State.Idle;
                    RunSkill_3_Cd();
                    break;
                case Map_5_Placia_Form_2_State.Dead:
                    OnDeadAnimComplete();
                    break;
            }
        }
    }
}
