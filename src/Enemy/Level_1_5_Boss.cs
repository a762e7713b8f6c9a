using System.Collections.Generic;
using data;
using other;
using plug;
using so;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Enemy
{
    /// <summary>
    /// 关卡1.5 boss: the giant that stands at the head of the map. It does not walk or fight in
    /// melee; towers and the hero wear it down, and its tentacles fight for it: each idle tentacle
    /// waits a few seconds, then strikes a tower place (Level_1_5_Boss_Tentacle_Scene.
    /// FindTowerKeeperAttack) or, outside the challenge, drops an egg of one of spawnDatas at a
    /// child of spawnPoint. In the challenge the eggs come from Level_1_5_Challenge_Spawn instead,
    /// through Challenge_TentacleSpawn.
    /// Stages: EnterStage1 plays Stage1_Enter; when it ends the boss can be hurt and the level
    /// director hears OnBossStage1 and BossStage1Complete. At stage2HpRate of its hp (or at once in
    /// the challenge, through ChallengeEnterStage2) it plays Stage2_Enter, unhurt meanwhile, and
    /// the director hears BossStage2Enter and, when it ends, BossStage2Complete. At 0 hp the
    /// director's BossHpLessThan0 takes over. Its hp shows on Level_1_5_Boss_Hp_Bar.
    /// </summary>
    public class Level_1_5_Boss : BaseEnemy, BossEnemy
    {
        public static Level_1_5_Boss Instance { get; private set; }

        /// <summary>
        /// The warning shown on the tower place a tentacle is about to strike.
        /// </summary>
        public GameObject Fx_Tentacle_Warning;

        /// <summary>
        /// What the eggs hold, taken in turn by the tentacles.
        /// </summary>
        public List<EnemySpawnData> spawnDatas = new List<EnemySpawnData>();

        /// <summary>
        /// Its children are where the eggs land.
        /// </summary>
        public Transform spawnPoint;

        [SerializeField] private List<Level_1_5_Boss_Tentacle_Scene> tentacles = new List<Level_1_5_Boss_Tentacle_Scene>();
        [SerializeField] private Level_1_5_Challenge_Spawn challengeSpawn;
        [SerializeField] private float stage2HpRate = 0.5f;
        /// <summary>
        /// Seconds an idle tentacle waits before its next strike or egg, picked between x and y.
        /// </summary>
        [SerializeField] private Vector2 tentacleWaitRange = new Vector2(5, 10);
        /// <summary>
        /// Chance in percent that an idle tentacle strikes a tower place rather than drop an egg.
        /// </summary>
        [SerializeField] private int attackTowerPercent = 50;

        private Level_1_5_Boss_EnemyAnimController bossAnimController;
        private readonly List<Level_1_5_Boss_Tentacle_Scene> idleTentacles = new List<Level_1_5_Boss_Tentacle_Scene>();
        private readonly Queue<KeyValuePair<Vector3, EnemySpawnData>> challengeSpawns = new Queue<KeyValuePair<Vector3, EnemySpawnData>>();
        private bool isStage2;
        private bool isChallenge;

        public Level_1_5_BossState CurState
        {
            get => bossAnimController.bossState;
            private set => bossAnimController.SetAnim(value);
        }

        private static Level_1_5_GameShow gameShow => Level_1_5_GameShow.Map1_Instance;

        protected override void Awake()
        {
            Instance = this;
            base.Awake();
            // Soldiers do not hold it, and it is not hurt before its first entrance is over.
            StatusContainer.AddSpecialState(StateType.Unstoppable);
            enemyDamageable.Enable(false);
            enemyDamageable.BaseDamageableHandle.onHpUpdate += UpdateHpBar;
            Fx_Tentacle_Warning.SetActive(false);
        }

        protected override void SetAnimator()
        {
            bossAnimController = new Level_1_5_Boss_EnemyAnimController(this);
            animator = bossAnimController;
        }

        protected override void SetEnemyMove()
        {
            enemyMoveable = new BossMove(TempParameter.moveableParameter, this);
        }

        /// <summary>
        /// It stands and fights only through its tentacles.
        /// </summary>
        protected override void OnUpdate()
        {
        }

        private void UpdateHpBar(DamageableHandle handle)
        {
            Level_1_5_Boss_Hp_Bar.Instance.UpdateHp(handle.CurHp, handle.MaxHp);
        }

        #region 阶段

        public void EnterStage1()
        {
            gameObject.SetActive(true);
            isStage2 = false;
            CurState = Level_1_5_BossState.Stage1_Enter;
        }

        public void ChallengeEnterStage1()
        {
            isChallenge = true;
            EnterStage1();
            Level_1_5_Boss_Hp_Bar.Instance.EnterStage1();
        }

        public void EnterStage2()
        {
            isStage2 = true;
            Level_Audio_Level_1_5.Instance.Level_1_5_Boss_Yell_2_Fx.PlayClip();
            CurState = Level_1_5_BossState.Stage2_Enter;
        }

        public void ChallengeEnterStage2()
        {
            EnterStage2();
        }

        /// <summary>
        /// Stage 2 starts once, the first time a hit leaves stage2HpRate of the hp or less.
        /// </summary>
        public override void AfterTakeDamage(Damageable damageable)
        {
            if (isStage2 || !damageable.isAlive || damageable.HpRate > stage2HpRate)
            {
                return;
            }
            isStage2 = true;
            gameShow.BossStageChange();
        }

        #endregion

        #region 触手

        public void BossTentacleShow()
        {
            Level_Audio_Level_1_5.Instance.Level_1_5_Boss_Tentacle_AppearFx.PlayClip();
            foreach (var tentacle in tentacles)
            {
                if (tentacle.gameObject.activeSelf) continue;
                tentacle.gameObject.SetActive(true);
                tentacle.TentacleResume();
            }
        }

        /// <summary>
        /// A tentacle is up and free: it takes a waiting challenge egg at once, otherwise it acts
        /// after a wait. A dead or hidden boss gives no more orders.
        /// </summary>
        public void TentacleResume(Level_1_5_Boss_Tentacle_Scene tentacle)
        {
            if (!enemyDamageable.isAlive || !gameObject.activeInHierarchy)
            {
                return;
            }
            if (challengeSpawns.Count > 0)
            {
                var spawn = challengeSpawns.Dequeue();
                tentacle.FindPointSpawn(spawn.Key, spawn.Value);
                return;
            }
            idleTentacles.Add(tentacle);
            this.DelayExecute(Random.Range(tentacleWaitRange.x, tentacleWaitRange.y), () => TentacleAction(tentacle));
        }

        private void TentacleAction(Level_1_5_Boss_Tentacle_Scene tentacle)
        {
            if (!idleTentacles.Contains(tentacle) || !enemyDamageable.isAlive)
            {
                return;
            }
            idleTentacles.Remove(tentacle);
            if (!isChallenge && spawnDatas.Count > 0 && !Extend.RandomBy100Percent(attackTowerPercent))
            {
                tentacle.FindPointSpawn();
            }
            else
            {
                tentacle.FindTowerKeeperAttack();
            }
        }

        /// <summary>
        /// A challenge egg goes to a free tentacle, or waits for the next tentacle to come up.
        /// </summary>
        public void Challenge_TentacleSpawn(Vector3 point, EnemySpawnData spawnData)
        {
            if (idleTentacles.Count > 0)
            {
                var tentacle = idleTentacles.RandomItem();
                idleTentacles.Remove(tentacle);
                tentacle.FindPointSpawn(point, spawnData);
                return;
            }
            challengeSpawns.Enqueue(new KeyValuePair<Vector3, EnemySpawnData>(point, spawnData));
        }

        public void HideAllTentacle()
        {
            idleTentacles.Clear();
            challengeSpawns.Clear();
            Fx_Tentacle_Warning.SetActive(false);
            foreach (var tentacle in tentacles)
            {
                if (tentacle.gameObject.activeInHierarchy)
                {
                    tentacle.Hide();
                }
            }
        }

        #endregion

        #region 死亡

        /// <summary>
        /// No coins and no release to a pool: the level director hides the boss and plays its
        /// death.
        /// </summary>
        public override void OnDie()
        {
            Level_Audio_Level_1_5.Instance.Level_1_5_Boss_Dead_Fx.PlayClip();
            DieRemove();
            gameShow.BossHpLessThan0();
        }

        #endregion

        #region 动画回调

        public override void AnimatorStateEnter()
        {
            switch (CurState)
            {
                case Level_1_5_BossState.Stage2_Enter:
                    enemyDamageable.SetInvulnerability(true);
                    gameShow.BossStage2Enter();
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (CurState)
            {
                case Level_1_5_BossState.Stage1_Enter:
                    CurState = Level_1_5_BossState.Stage1_Idle;
                    enemyDamageable.Enable(true);
                    gameShow.OnBossStage1();
                    gameShow.BossStage1Complete();
                    break;
                case Level_1_5_BossState.Stage2_Enter:
                    CurState = Level_1_5_BossState.Stage2_Idle;
                    enemyDamageable.SetInvulnerability(false);
                    gameShow.BossStage2Complete();
                    if (isChallenge)
                    {
                        challengeSpawn.StartSpawn();
                    }
                    break;
            }
        }

        #endregion
    }
}
