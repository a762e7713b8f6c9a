using game;
using game.manager;
using other;
using tower;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// The UI over a tower: its attack range, its upgrade bar and its next-level buttons. Holding
    /// the interact key on the tower charges coins into it (OnKeyDown, OnKeyUp); once the coins of
    /// the next step are in, the tower upgrades or offers its branches. One tower UI is shown at a
    /// time.
    /// </summary>
    public class BaseTowerUi : BaseCharacterUi
    {
        private static BaseTowerUi currentActiveUi;

        /// <summary>
        /// Coins charged per second while the key is held.
        /// </summary>
        private const float chargeSpeed = 100f;

        public BaseTower tower { get; private set; }

        private TowerNextLevelUi towerNextLevelUi;
        private TowerUpgradeBar_Ui towerUpgradeBar;
        private SpriteDamagerRange damagerRange;

        private bool isCharging;
        private float chargeProgress;

        /// <summary>
        /// True while the UI is shown.
        /// </summary>
        public bool isActivate { get; private set; }

        /// <summary>
        /// All coins of the next step are in.
        /// </summary>
        public bool isComplete => tower.CurrentCoin >= tower.UpgradeCoin;

        /// <summary>
        /// Charged and waiting for the player to pick what the tower becomes.
        /// </summary>
        public bool canUpgrade => isComplete && !tower.IsFinal;

        /// <summary>
        /// A tower waiting for its choice keeps its UI up.
        /// </summary>
        public bool AllWaysShow => canUpgrade;

        public static void ForceHideCurrentActiveUi()
        {
            if (currentActiveUi != null)
            {
                currentActiveUi.SetActive(false);
            }
        }

        private void Awake()
        {
            towerNextLevelUi = GetComponentInChildren<TowerNextLevelUi>(true);
            towerUpgradeBar = GetComponentInChildren<TowerUpgradeBar_Ui>(true);
            damagerRange = GetComponentInChildren<SpriteDamagerRange>(true);
        }

        public override void Init(BaseCharacter character)
        {
            if (tower != null)
            {
                tower.OnCoinChange.RemoveListener(CoinChange);
            }
            base.Init(character);
            tower = (BaseTower)character;
            tower.OnCoinChange.AddListener(CoinChange);
            isCharging = false;
            chargeProgress = tower.CurrentCoin;
            towerNextLevelUi.SetTower(this);
            towerUpgradeBar.SetTower(this);
            CoinChange(tower.CurrentCoin, tower.UpgradeCoin);
            SetDamageRange();
            SetActive(false);
        }

        /// <summary>
        /// Shows or hides the UI; showing it hides the one shown before.
        /// </summary>
        public void SetActive(bool active)
        {
            if (active && currentActiveUi != null && currentActiveUi != this)
            {
                currentActiveUi.SetActive(false);
            }
            if (active)
            {
                currentActiveUi = this;
            }
            else if (currentActiveUi == this)
            {
                currentActiveUi = null;
            }
            isActivate = active;
            towerNextLevelUi.SetActive(active);
            towerUpgradeBar.SetActive(active);
            damagerRange.SetActive(active);
        }

        public void SetDamageRange(float range)
        {
            damagerRange.SetRange(range);
        }

        /// <summary>
        /// Back to the tower's own range.
        /// </summary>
        public void SetDamageRange()
        {
            damagerRange.SetRange(this, tower.damager);
        }

        #region 充能

        public void OnKeyDown()
        {
            isCharging = true;
            chargeProgress = tower.CurrentCoin;
            SetActive(true);
            towerUpgradeBar.State = UpgradeBarState.Charging;
        }

        public void OnKeyUp()
        {
            isCharging = false;
        }

        /// <summary>
        /// While charging, coins go into the tower as far as the player has them; the step's last
        /// coin completes the charge.
        /// </summary>
        private void Update()
        {
            if (!isCharging || tower == null)
            {
                return;
            }
            chargeProgress = Mathf.Min(chargeProgress + chargeSpeed * Time.deltaTime, tower.UpgradeCoin);
            int progress = Mathf.Min((int)chargeProgress, tower.CurrentCoin + CoinManager.Instance.CurrentCoin);
            if (progress > tower.CurrentCoin && tower.CheckUpgradeEnough(progress))
            {
                tower.UpdateCurrentCoin(progress);
                Mono_Singleton<ChargingParticleManager>.Instance.OnPress(this);
            }
            if (isComplete)
            {
                ChargeComplete();
            }
            else if (progress < (int)chargeProgress)
            {
                // The player has no more coins.
                isCharging = false;
            }
        }

        /// <summary>
        /// The tower hears no more of the held key once the charge is full, so the player leaves
        /// its charging pose here.
        /// </summary>
        private void ChargeComplete()
        {
            isCharging = false;
            if (Player.PlayerController.Instance.PlayerState == Player.PlayerState.Charging)
            {
                Player.PlayerController.Instance.ChangeState(Player.PlayerState.ChargingRecover);
            }
            towerUpgradeBar.State = UpgradeBarState.Max;
            towerNextLevelUi.UpgradeToNext(tower.UpgradeCoin);
        }

        private void CoinChange(int currentCoin, int upgradeCoin)
        {
            if (upgradeCoin <= 0)
            {
                return;
            }
            towerUpgradeBar.SetProgress((float)currentCoin / upgradeCoin);
            towerNextLevelUi.UpdatePrice(currentCoin, upgradeCoin);
        }

        #endregion

        #region 塔的回调

        /// <summary>
        /// A picked-up tower charges nothing and shows no UI.
        /// </summary>
        public void PickUp()
        {
            isCharging = false;
            SetActive(false);
        }

        public void PutDown()
        {
            SetDamageRange();
        }

        /// <summary>
        /// The tower's skill is bought: the bar is full for good.
        /// </summary>
        public void SkillUnlock()
        {
            isCharging = false;
            towerUpgradeBar.State = UpgradeBarState.Max;
            towerNextLevelUi.SetActive(isActivate);
        }

        #endregion
    }
}
