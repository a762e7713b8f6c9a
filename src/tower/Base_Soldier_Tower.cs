/*
 * Serves as the base for towers that produce soldiers around a flag instead of shooting. A storage
 * counter holds at most one pending spawn. CheckStorage refills it after EachTime seconds, and
 * CheckSpawn spends it by putting the tower in the Skill state when CanSpawn allows. SkillTrigger
 * then calls SummonSoldier, which adds a soldier to the flag and sends it to the tower front.
 * Put-down, pick-up and pooling reset the storage and the flag's soldiers. On level-up, the flag
 * position and soldier positions carry over to the newly loaded tower.
 */
using DG.Tweening;
using game;
using game.Detail;
using item;
using other;
using plug;
using so;
using soldier;
using timeline;
using UnityEngine;
using UnityEngine.Events;

namespace tower
{
    /// <summary>
    /// 士兵防御塔的父类
    /// </summary>
    public class Base_Soldier_Tower : BaseTower,SoldierTower
    {
        #region 属性

        /// <summary>
        /// The flag is created in ComponentInit and owns this tower's soldiers.
        /// </summary>
        public TowerFlag flag { get; set; }

        public SoldierData SoldierData;

        /// <summary>
        /// DamagerInit replaces this serialized value with the damage parameters' MaxTargetNum.
        /// </summary>
        [SerializeField]
        protected int maxSoldier = 3;

        /// <summary>
        /// 最小生成的 cd
        /// </summary>
        const float minSpawnCd = 5f;
        
        /// <summary>
        /// 和生存相关的变量
        /// </summary>
        protected int storageCount;

        /// <summary>
        /// Holds seconds gathered toward the next stored spawn. CheckStorage adds to it only while
        /// storage is empty. SpawnRuntimeIncrease adds to it at any time.
        /// </summary>
        protected float storageRuntime;

        private bool skillPrepared;

        /// <summary>
        /// 单次增加时间前提下的剩余时间，与单次增加的时间相关，会受天赋影响（没有天赋影响使用UnityEvent通过local变量实现即可）
        /// </summary>
        protected float EachTime
        {
            get
            {
                // Tutorial levels use the fixed 5-second interval. Other levels use FinalSpawnCd,
                // which by default is the AtkSpeed parameter reused as the spawn interval.
                return Mono_Singleton<TimelineManager>.Instance.levelState == LevelState.Tutorial
                    ? minSpawnCd
                    : FinalSpawnCd;
            }
        }

        /// <summary>
        /// 是否可以生成
        /// </summary>
        protected virtual bool CanSpawn => storageCount > 0 && !disableCharacter
                                                            && !pickable.isOnPick
                                                            && (towerState == TowerState.Idle ||
                                                                towerState == TowerState.Attack) && SoldierCanSpawn;

        /// <summary>
        /// 士兵数量是否已经满
        /// </summary>
        protected virtual bool SoldierCanSpawn => flag.soldierCount < maxSoldier;
        
        /// <summary>
        /// Subclasses can override this to change the spawn interval.
        /// </summary>
        protected virtual float FinalSpawnCd => SpawnCd;

        protected float SpawnCd => tempParameter.damagerParameter.AtkSpeed;
        
        #endregion

        #region 重载

        protected override void ComponentInit()
        {
            base.ComponentInit();
            // Starting with one stored spawn lets the first soldier appear without a wait.
            storageCount = 1;
            flag = new TowerFlag(this);
        }

        protected override void DamagerInit()
        {
            var damagerRealize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            this.damager = new Tower_Damager(damagerRealize, this);
            // The soldier cap is taken from the damage parameters' MaxTargetNum.
            this.maxSoldier = this.tempParameter.damagerParameter.MaxTargetNum;
        }

        protected override void TowerAnimInit()
        {
            animator = new Soldier_Tower_AnimController(this);
        }

        protected override void LevelUp(Specific_TowerData nextData)
        {
            // Saves the flag position and every soldier's feet position before the soldiers are
            // cleared, so the next-tier tower can rebuild them in place.
            Vector3 pos = shotPoint.position;
            Vector3[] arr = new Vector3[flag.soldierCount];
            for (int i = 0; i < flag.soldierList.Count; i++)
            {
                arr[i] = flag.soldierList[i].FeetPos;
            }
            flag.SoldierClear();

            TowerPickableKeeper towerPickableKeeper = pickable.towerPickableKeeper; // 存住哨兵防止被清空
            this.ReleaseObj();                                                              // 先回收place
            // The next tier is loaded only after this tower has been released.
            var buildTower = game.manager.TowerManager.Load(nextData);
            (buildTower as Base_Soldier_Tower).SoldierUpgrade(pos, arr, towerPickableKeeper);
            
            // The detail panel shows the new tower, not this released one.
            Class_Singleton<DetailManager>.Instance.ShowDetail(buildTower);
        }
        
        /// <summary>
        /// 士兵塔的升级
        /// </summary>
        protected virtual void SoldierUpgrade(Vector3 flagPos, Vector3[] posArr, TowerPickableKeeper keeper)
        {
            picked = false;
            pickable.ImmediatePutDown(keeper);           // 使用特殊的放下逻辑
            picked = true;

            // The shot point and the flag both move to the flag position saved from the old tower.
            shotPoint.position = flagPos;
            flag.FlagResetPos(flagPos);
            for (int i = 0; i < posArr.Length; i++)
            {
                // 以防新的一般塔的射程不在范围之内，这里筛选一下
                if (VectorThing.DisLongerThan(flagPos, posArr[i], 100f)) continue;
                // One soldier is added for each saved position unless DisLongerThan reports it
                // beyond 100 units from the flag. For example, three saved soldiers with one 120
                // units away give two new soldiers, each with an upgrade effect.
                var soldier = flag.AddSoldier(option: SoldierData);
                soldier.SetPosition(posArr[i]);
                FxPlayer.PlayFx("Fx_Soldier_Upgrade", soldier.FeetPos);
            }
        }
        
        /// <summary>
        /// 技能触发函数
        /// </summary>
        protected override void SkillTrigger()
        {
            SummonSoldier();
        }

        /// <summary>
        /// 生成士兵并设置士兵移动点的逻辑
        /// </summary>
        protected virtual void SummonSoldier()
        {
            var soldier = flag.AddSoldier(option: SoldierData);
            // The soldier is sent toward TowerFont at once. After 0.1 seconds the same move is
            // issued again, unless DisLongerThan reports the soldier's center more than 100 units
            // from TowerFont.
            soldier.SetForceMove(FeetPos, TowerFont);
            Mono_Extend.DelayExecute(this, 0.1f, new UnityAction(() =>
            {
                if (VectorThing.DisLongerThan(TowerFont, soldier.CenterPos,100f)) return;
                soldier.SetForceMove(FeetPos, TowerFont);
            }));
        }

        /// <summary>
        /// The tower triggers nothing on attack. Soldiers come only through SkillTrigger.
        /// </summary>
        protected override void AttackTrigger()
        {
        }

        /// <summary>
        /// 士兵塔的Update
        /// </summary>
        protected override void OnUpdate()
        {
            // Storage is refilled before the spawn check, so a spawn finished this frame can be
            // spent in the same frame.
            CheckStorage();
            CheckSpawn();
        }
        #endregion

        #region 生成相关的函数

        /// <summary>
        /// 生存资源的检查
        /// </summary>
        private void CheckStorage()
        {
            // Time gathers only while nothing is stored, and leftover time carries over. For
            // example, with EachTime 10, runtime 9.5 and a 0.7-second frame, runtime becomes 10.2,
            // then drops to 0.2 while storageCount becomes 1.
            if (this.storageCount >= 1) return;
            //这里肯定会累计一个超出时间
            this.storageRuntime += Time.deltaTime;
            //当累积值少于下次生成所需时候 结束此次循环
            if (this.storageRuntime < EachTime)
            {
                return;
            }
            // 超出的时间减去此次所需生成时间（但是超出的一般小于一个EachTime，因为满足条件时候storageCount+1）
            this.storageRuntime -= EachTime;
            // 资源上限加1
            this.storageCount += 1;
        }


        private void CheckSpawn()
        {
            // The stored spawn is spent as soon as the Skill state is set. The soldier itself
            // appears later, when SkillTrigger calls SummonSoldier.
            if (!CanSpawn) return;
            SpawnState();
            this.storageCount -= 1;
        }

        /// <summary>
        /// 士兵的生成会进入塔的Skill状态，并调用对应回调
        /// </summary>
        protected virtual void SpawnState()
        {
            towerState = TowerState.Skill;
        }

        /// <summary>
        /// Added time is kept even while a spawn is stored. It only counts once storage is empty
        /// and CheckStorage runs.
        /// </summary>
        public void SpawnRuntimeIncrease(float time)
        {
            storageRuntime += time;
        }

        public override void PutDown()
        {
            base.PutDown();
            // A newly placed tower starts with one spawn ready and no partial time.
            storageRuntime = 0;
            storageCount = 1;
            // The flag point is the road point that Flag.FindClosestRoadPoint returns for the
            // tower's feet within AtkRange.
            shotPoint.position = Flag.FindClosestRoadPoint(Feet, this.tempParameter.damagerParameter.AtkRange);
            flag.FlagResetPos(shotPoint.position);
        }

        public override void PickUp()
        {
            base.PickUp();
            // Picking the tower up kills all of its flag's soldiers.
            flag.SoldierDead();
        }
        
        public override void OnPushObj()
        {
            storageRuntime = 0;
            storageCount = 1;
            flag.SoldierDead();
            // Pooling puts the shot point back at local (0, -2), so a reused tower does not keep a
            // flag position from its last placement.
            shotPoint.localPosition = new Vector3(0, -2);
            base.OnPushObj();
        }
        #endregion
    }
}
