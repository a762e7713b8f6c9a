/*
 * Shared tower behaviour: finding child transforms, building audio clips, creating the damager and
 * animation controller, and switching to the attack state each update when the damager allows it.
 * It tracks coins put toward the next upgrade, taking them from CoinManager a difference at a time
 * and adding them into the sell price. An upgrade either replaces the tower with a new pooled
 * instance on the same keeper or unlocks the skill in place. Player input charges the upgrade
 * through the tower UI, and animation callbacks return states to Idle or finish destruction. Pool
 * pop and push reset coin, pick and skill flags and register or unregister the tower with
 * TowerManager.
 */
using System;
using data;
using DG.Tweening;
using game;
using game.Bullet;
using game.Detail;
using game.manager;
using game.Other;
using item;
using other;
using pick;
using plug;
using so;
using soldier;
using ui;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using Random = UnityEngine.Random;

namespace tower
{
    public abstract class BaseTower : BaseCharacter ,IPickable,IInteractiveable
    {
        /// <summary>
        /// Raised by UpdateCurrentCoin with the coins invested so far and the current upgrade cost;
        /// a new event is created in ComponentInit.
        /// </summary>
        public UnityEvent<int, int> OnCoinChange { get; set; }

        public Tower_Damager damager;

        public TowerPickable pickable { get; protected set; }

        public TowerAnimController animator { get; protected set; }
        
        public FaceDirable faceDirable;


        protected BaseTowerUi characterUi { get; private set; }

        /// <summary>
        /// Fetches a UI from GameWorldUiManager on first access. OnPushObj hands the UI back and
        /// clears the cached field, so the first access after the tower is reused pops a new one.
        /// </summary>
        public BaseTowerUi towerUi
        {
            get
            {
                if (characterUi == null)
                {
                    GetTowerUi();
                }

                return characterUi;
            }
        }

        public Transform shotPoint { get; protected set; }
        /// <summary>
        /// These initial clips are replaced in ComponentInit by clips built from data.AtkClip and
        /// data.HitClip.
        /// </summary>
        private FxAudioSourceClip AtkClip = new FxAudioSourceClip();
        private FxAudioSourceClip HitClip = new FxAudioSourceClip();


        private data.TowerParameter _parameter;

        /// <summary>
        /// Created from data.Parameter.CreateParameter() on first access and cached afterwards;
        /// level, isMax and damagerParameter are read from it.
        /// </summary>
        public data.TowerParameter tempParameter => _parameter ??= data.Parameter.CreateParameter();
        public TowerData towerData => data;
        public TowerData data;

        public Transform keyPoint { get; protected set; }

        public TowerSpriteRenderItem towerSpriteRenderItem { get; protected set; }

        /// <summary>
        /// The setter goes through the animation controller. TowerStateChange runs only when the
        /// controller's CurState really changed, so a refused or repeated state raises no callback.
        /// </summary>
        public virtual TowerState towerState
        {
            get => animator.CurState;
            protected set
            {
                var preState = animator.CurState;
                animator.SetAnim(value);
                if (preState != animator.CurState)
                {
                    TowerStateChange(preState, value);
                }
            }
        }

        /// <summary>
        /// The clips are built before base.ComponentInit runs. The lookups need children named
        /// "Body/ShotPoint", "KeyPoint" and "TouchPlayer" under this transform. TowerAnimInit and
        /// DamagerInit are virtual, so subclasses can supply their own controller or damager.
        /// </summary>
        protected override void ComponentInit()
        {
            AtkClip = new FxAudioSourceClip(data.AtkClip);
            HitClip = new FxAudioSourceClip(data.HitClip);
            towerSpriteRenderItem = GetComponentInChildren<TowerSpriteRenderItem>();
            base.ComponentInit();
            OnCoinChange = new UnityEvent<int, int>();
            // Limits hit sounds through BulletPlayHitCd; 0.1f is the cooldown argument passed to
            // CdLocker.
            hitAudioFxLocker = new CdLocker(0.1f, this);
            shotPoint = transform.Find("Body").Find("ShotPoint");
            keyPoint = transform.Find("KeyPoint");
            touchPlayer = transform.Find("TouchPlayer");
            faceDirable = new FaceDirable(this);
            pickable = new TowerPickable(this);
            TowerAnimInit();
            DamagerInit();

            // Local tower data is looked up by the tower data's Name.
            localTowerData = global::data.LocalTowerDataDic.LocalTowerData(towerData.Name);
        }

        protected CdLocker hitAudioFxLocker;
        protected LocalTowerData localTowerData;

        protected virtual void DamagerInit()
        {
            var realize = new DamagerRealize(this, tempParameter.damagerParameter);
            damager = new Tower_Damager(realize, this);
        }

        private Transform touchPlayer;

        /// <summary>
        /// Besides the base behaviour, hides the TouchPlayer child while the character is disabled
        /// and shows it again when enabled.
        /// </summary>
        public override void DisableCharacter(bool disableCharacter)
        {
            base.DisableCharacter(disableCharacter);
            touchPlayer.gameObject.SetActive(!disableCharacter);
        }

        /// <summary>
        /// Also hides the tower UI while disabled, which fetches the UI first if none is cached.
        /// </summary>
        public override void DisablePauseCharacter(bool disableCharacter)
        {
            base.DisablePauseCharacter(disableCharacter);

            towerUi.gameObject.SetActive(!disableCharacter);
        }


        protected virtual void TowerAnimInit()
        {
            animator = new TowerAnimController(this);
        }

        protected virtual void FaceTo()
        {
        }

        /// <summary>
        /// Refunds SellPrice, which already includes the invested coins, plays the sell sound and
        /// returns the object to the pool.
        /// </summary>
        public virtual void Sell()
        {
            IsSkillUpgrade = false;
            CoinManager.Instance.AddCoin(SellPrice);
            TowerAudioFxSo.Instance.SellTowerFx.PlayClip();
            ReleaseObj();
        }

        /// <summary>
        /// When the damager reports that the attack animation can play, enters Attack and then
        /// calls FaceTo, so subclasses can turn toward the target.
        /// </summary>
        protected override void OnUpdate()
        {
            if (damager.CanPlayAtkAnim)
            {
                towerState = TowerState.Attack;
                FaceTo();
            }
        }

        public virtual bool IsMax => tempParameter.isMax;

        /// <summary>
        /// Final means max level and skill unlocked together.
        /// </summary>
        public bool IsFinal => IsMax && IsSkillUpgrade;
        public bool IsSkillUpgrade { get; set; }

        public override string poolId => data.Parameter.Name;
        /// <summary>
        /// Level 2 adds the basic tower's price and level 3 also adds Next_Tower_1's price, both
        /// through a cast of data to Specific_TowerData. For example, at level 2 with a basic price
        /// of 100, an own price of 150 and 30 invested, the result is 100 + 150 + 30 = 280.
        /// </summary>
        public virtual int SellPrice
        {
            get
            {
                if (tempParameter.level == 2)
                {
                    return ((Specific_TowerData)data).basicTowerData.Parameter.price + data.Parameter.price +
                           CurrentCoin;
                }
                else if (tempParameter.level == 3)
                {
                    var basicData = ((Specific_TowerData)data).basicTowerData;
                    return basicData.Parameter.price + basicData.Next_Tower_1.Parameter.price + data.Parameter.price +
                           CurrentCoin;
                }

                return data.Parameter.price + CurrentCoin;
            }
        }

        /// <summary>
        /// Only the part not yet invested is checked: progress 80 with 50 invested asks CoinManager
        /// whether 30 coins are available.
        /// </summary>
        public bool CheckUpgradeEnough(int progress)
        {
            Debug.Log($"{progress}  {CurrentCoin} {CoinManager.Instance.CurrentCoin}    {CoinManager.Instance.CheckCoinEnough(progress-CurrentCoin)}");
            return CoinManager.Instance.CheckCoinEnough(progress - CurrentCoin);
        }

        public int CurrentCoin { get; private set; }

        /// <summary>
        /// Consumes only the difference, so moving from 50 to 80 consumes 30 coins. CurrentCoin is
        /// then set to 80 before OnCoinChange is raised.
        /// </summary>
        public void UpdateCurrentCoin(int progress)
        {
            CoinManager.Instance.CoinConsume(progress - CurrentCoin);
            CurrentCoin = progress;
            OnCoinChange?.Invoke(CurrentCoin, UpgradeCoin);
        }

        public virtual int NextCoin => data.Parameter.price;

        /// <summary>
        /// At max level the next cost is the skill price; below it, NextCoin, which is this data's
        /// price.
        /// </summary>
        public virtual int UpgradeCoin
        {
            get
            {
                if (IsMax)
                {
                    return data.Parameter.skillPrice;
                }

                return NextCoin;
            }
        }

        public virtual bool isSkillCanUse => IsFinal && !disableCharacter;
        
        /// <summary>
        /// Reads data.Parameter.level, while SellPrice reads tempParameter.level. Level 2 needs the
        /// local CanUpgradeToLevel3 flag and level 3 needs CanUpgradeToSkill; if those pass,
        /// upgrading is allowed until the tower is final.
        /// </summary>
        public bool CanUpgrade
        {
            get
            {
                if (data.Parameter.level==2&&!LocalTowerThing.GetDataHandler().Data.CanUpgradeToLevel3)
                {
                    return false;
                }
                if (data.Parameter.level==3&&!LocalTowerThing.GetDataHandler().Data.CanUpgradeToSkill)
                {
                    return false;
                }

                return !IsFinal;
            }
        }

        /// <summary>
        /// Plays the enhance effect at the feet. Below max level the tower is replaced by
        /// nextData's tower; at max the skill is unlocked in place. Both paths then remove this
        /// tower from the player's interactive list.
        /// </summary>
        public virtual void TowerUpgrade(Specific_TowerData nextData)
        {
            
            SceneFxManager.Instance.Fx_Enhance.Play(FeetPos);
            if (!IsMax)
            {
                LevelUp(nextData);
            }
            else
            {
                SkillUnlock();
            }

            Player.PlayerTouchedInterActive.Instance.RemoveInteractiveable(this);
        }

        /// <summary>
        /// The keeper is read before ReleaseObj so the new tower is put down on the same keeper.
        /// picked stays false while placing and is set true afterwards; PickUp and PutDown play
        /// their sounds only when picked is already true. The detail panel for the new tower opens
        /// at the end of the frame.
        /// </summary>
        protected virtual void LevelUp(Specific_TowerData nextData)
        {
            var keeper = pickable.towerPickableKeeper;
            ReleaseObj();
            Debug.Log("BaseTower LevelUp " + data.Parameter.Name + "  " + nextData.Parameter.Name);
            var tower = TowerManager.Load(nextData);
            tower.picked = false;
            tower.pickable.ImmediatePutDown(keeper);
            tower.picked = true;
            Mono_Extend.FrameEndExecute(tower, () => { DetailManager.Instance.ShowDetail(tower); });
        }

        protected virtual void SkillUnlock()
        {
            IsSkillUpgrade = true;
            towerUi.SkillUnlock();
        }



        protected virtual void TowerStateChange(TowerState preState, TowerState newState)
        {
        }


        /// <summary>
        /// Fires a TargetBullet from shotPoint toward damager.targetAttackPos. The damager is cast
        /// to ColliderAttackEnemyDamager, and OnBulletHit is passed as the hit callback.
        /// </summary>
        protected virtual void Attack()
        {
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(data.BulletData, shotPoint.position,
                damager.targetAttackPos,
                (ColliderAttackEnemyDamager)damager, OnBulletHit);
        }

        protected virtual void SkillTrigger()
        {
        }

        protected virtual void OnBulletHit(game.Bullet.Bullet baseBullet, Damageable damageable)
        {
            BulletPlayHitCd();
        }

        /// <summary>
        /// The hit sound plays only when hitAudioFxLocker.AutoCheck() passes.
        /// </summary>
        public void BulletPlayHitCd()
        {
            if (hitAudioFxLocker.AutoCheck())
                PlayHitAudioFx();
        }


        /// <summary>
        /// The damager is prepared with BeforeBulletShot before the bullet is fired.
        /// </summary>
        protected virtual void AttackTrigger()
        {
            damager.BeforeBulletShot();
            Attack();
        }

        /// <summary>
        /// Resets a reused pooled tower: Idle state, no invested coins, not picked and no skill. It
        /// then applies the first talent check from both the physical and magic trees, registers
        /// with TowerManager and raises "OnTowerSpawn".
        /// </summary>
        public override void OnPopObj()
        {
            base.OnPopObj();
            towerState = TowerState.Idle;

            CurrentCoin = 0;
            picked = false;
            IsSkillUpgrade = false;
            SingletonSo<GameSetting>.Instance.physicalTowerTalentTreeData.CheckTalent_0_0(this);

            SingletonSo<GameSetting>.Instance.magicTowerTalentTreeData.CheckTalent_0_0(this);

            Mono_Singleton<TowerManager>.Instance.AddTower(this);
            BaseEvent<SceneEventCenter>.Instance.EventTrigger<BaseTower>("OnTowerSpawn", this);
        }

        /// <summary>
        /// picked is cleared before ImmediatePickUp so PickUp's sound check does not fire. The UI
        /// is handed back and the cache cleared before base.OnPushObj, and the tower is
        /// unregistered last.
        /// </summary>
        public override void OnPushObj()
        {
            picked = false;
            pickable.ImmediatePickUp();
            Mono_Singleton<GameWorldUiManager>.Instance.PushCharacterUi(characterUi);
            characterUi = null;
            base.OnPushObj();
            Mono_Singleton<TowerManager>.Instance.RemoveTower(this);
        }


        public virtual void GetTowerUi()
        {
            characterUi = Mono_Singleton<GameWorldUiManager>.Instance.PopCharacterUi(this) as BaseTowerUi;
        }

        protected override void AsGoShowDetail()
        {
            towerUi.SetActive(true);
        }

        /// <summary>
        /// A UI marked AllWaysShow stays visible.
        /// </summary>
        protected override void AsGoHideDetail()
        {
            if (towerUi.AllWaysShow)
            {
                return;
            }

            towerUi.SetActive(false);
        }

        public override void PlayATkAudioFx()
        {
            AtkClip.PlayClip();
        }

        public override void PlayHitAudioFx()
        {
            HitClip.PlayClip();
        }

        public Pickable Pickable => pickable;
        public bool picked { get; set; }

        /// <summary>
        /// The pick-up sound plays only if the tower was already picked before this call. The first
        /// pick after OnPopObj or OnPushObj is therefore silent.
        /// </summary>
        public virtual void PickUp()
        {
            if (picked)
                TowerAudioFxSo.Instance.LeftUpTowerFx.PlayClip();

            picked = true;
            towerState = TowerState.Idle;
            towerUi.PickUp();
        }

        /// <summary>
        /// Clears the damager and returns to Idle. The UI is shown again if it is marked
        /// AllWaysShow.
        /// </summary>
        public virtual void PutDown()
        {
            if (picked)
                TowerAudioFxSo.Instance.PutDownTowerFx.PlayClip();

            damager.Clear();

            towerState = TowerState.Idle;
            towerUi.PutDown();
            if (towerUi.AllWaysShow)
            {
                towerUi.SetActive(true);
            }
        }

        /// <summary>
        /// On Started the detail panel opens before any other check, so it appears even when
        /// upgrading is blocked. Charging stops early for a final or disabled tower, a level
        /// blocked by local flags, a UI that reports isComplete, or a player who is carrying with
        /// boxController.
        /// </summary>
        public virtual void PlayerInteractive(InputAction.CallbackContext context)
        {
            if (context.phase == InputActionPhase.Started)
            {
                DetailManager.Instance.ShowDetail(this);
            }

            if (IsFinal || disableCharacter)
            {
                return;
            }

            if (data.Parameter.level == 2&&!LocalTowerThing.GetDataHandler().Data.CanUpgradeToLevel3)
            {
                return;
            }
            if (data.Parameter.level ==3&&!LocalTowerThing.GetDataHandler().Data.CanUpgradeToSkill)
            {
                return;
            }

            if (towerUi.isComplete)
            {
                return;
            }

            if (Player.PlayerController.Instance.boxController.Picking)
            {
                return;
            }

            if (context.phase == InputActionPhase.Started)
            {
                // Charging starts only with a positive coin balance and puts the player into
                // Charging. On Canceled, only a player still in Charging is moved to
                // ChargingRecover.
                if (CoinManager.Instance.CurrentCoin > 0)
                {
                    towerUi.OnKeyDown();
                    Player.PlayerController.Instance.ChangeState(Player.PlayerState.Charging);
                }
            }

            else if (context.phase == InputActionPhase.Canceled)
            {
                if (Player.PlayerController.Instance.PlayerState == Player.PlayerState.Charging)
                {
                    towerUi.OnKeyUp();
                    Player.PlayerController.Instance.ChangeState(Player.PlayerState.ChargingRecover);
                }
            }
        }


        public void ShowPrompt()
        {
        }

        public Transform interActiveTransform => Feet;

        /// <summary>
        /// Interaction is possible only when the tower is enabled, its UI does not report
        /// canUpgrade and it is not final.
        /// </summary>
        public bool CanInteravtive
        {
            get => !disableCharacter && !towerUi.canUpgrade&&!IsFinal;
        }


        /// <summary>
        /// One unit below the feet position.
        /// </summary>
        public Vector3 TowerFont => FeetPos + Vector3.down;

        /// <summary>
        /// Plays the small explosion and the destroy visual, then enters Destroy and hides the
        /// detail. The rest happens in TowerDestroyComplete when the Destroy animation completes.
        /// </summary>
        public void DestroyTower()
        {
            SceneFxManager.Instance.Fx_Tower_SmallExplode.Play(CenterPos);
            StatusContainer.spriteRendererVisual.SingleVisualChange(VisualState.Tower_Destroy);
            towerState = TowerState.Destroy;
            AsGoHideDetail();
        }

        /// <summary>
        /// Restores Idle and the default visual. The keeper is read before ImmediatePickUp and set
        /// to Idle afterwards. SellPrice is refunded before the object is released.
        /// </summary>
        protected void TowerDestroyComplete()
        {
            IsSkillUpgrade = false;
            towerState = TowerState.Idle;
            StatusContainer.spriteRendererVisual.SingleVisualChange(VisualState.Default);
            SceneFxManager.Instance.Fx_Tower_BigExplode.Play(CenterPos);
            TowerPickableKeeper keeper = pickable.towerPickableKeeper;
            pickable.ImmediatePickUp();
            keeper.ChangeState(PickableKeeperState.Idle);
            CoinManager.Instance.AddCoin(SellPrice);
            ReleaseObj();
        }

        /// <summary>
        /// Entering the attack animation tells the damager that the attack state began.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            if (towerState == TowerState.Attack)
            {
                damager.EnterAttackState();
            }
        }

        /// <summary>
        /// Destroy runs the destruction cleanup; Attack, Skill, OnPick, SkillExit and any other
        /// state return to Idle.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch (towerState)
            {
                case TowerState.Attack:
                case TowerState.Skill:
                case TowerState.OnPick:
                case TowerState.SkillExit:
                    towerState = TowerState.Idle;
                    break;

                case TowerState.Destroy:
                    TowerDestroyComplete();
                    break;

                default:
                    towerState = TowerState.Idle;
                    break;
            }
        }
    }
}
