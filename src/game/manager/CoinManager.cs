using data;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using item;
using other;
using UnityEngine;

namespace game.manager
{
    /// <summary>
    /// 金幣管理: the coins of the level being played. Every change raises "LevelCoinUpdate" with
    /// the new amount at once, and "LevelCoinAnimUpdate" with the amount the HUD counts through
    /// on its way there.
    /// </summary>
    public class CoinManager : Class_Singleton<CoinManager>
    {
        public int CurrentCoin { get; private set; }

        /// <summary>
        /// The amount the HUD shows while it counts to CurrentCoin.
        /// </summary>
        private int animCoin;
        private TweenerCore<int, int, NoOptions> animTween;

        /// <summary>
        /// The coins of the wave being waited for, paid when it spawns: all the base, and the part
        /// of the extra that calling it early earns.
        /// </summary>
        private int waveBaseCoin;
        private int waveExtraCoin;

        private const float animTime = 0.3f;

        /// <summary>
        /// A level starts with no coins; the talents and the waves give them.
        /// </summary>
        public override void LevelPrepare()
        {
            CurrentCoin = 0;
            waveBaseCoin = 0;
            waveExtraCoin = 0;
            CoinUpdate();
        }

        public void AddCoin(int coin)
        {
            CurrentCoin += coin;
            CoinUpdate();
        }

        public void CoinConsume(int coin)
        {
            CurrentCoin -= coin;
            CoinUpdate();
        }

        public bool CheckCoinEnough(int coin)
        {
            return CurrentCoin >= coin;
        }

        /// <summary>
        /// 建塔: when the coins cover the tower's price, the price is paid and true returned;
        /// otherwise nothing is paid. Selling gives the price back (BaseTower.SellPrice).
        /// </summary>
        public bool CheckTowerBuildCoin(TowerParameter parameter)
        {
            if (!CheckCoinEnough(parameter.price)) return false;
            CoinConsume(parameter.price);
            return true;
        }

        /// <summary>
        /// Coins won in the scene (props, potions, the player's coin jump): the coin effect at the
        /// place, then the coins.
        /// </summary>
        public void GiveCoinWithFx(Vector3 pos, int coin)
        {
            FxPlayer.PlayFx("Fx_Tombstone_Coin", pos);
            AddCoin(coin);
        }

        /// <summary>
        /// The coins of the wave now being waited for, replacing those of an earlier wave.
        /// </summary>
        public void RegistCoin(int baseCoin, int extraCoin)
        {
            waveBaseCoin = baseCoin;
            waveExtraCoin = extraCoin;
        }

        /// <summary>
        /// The registered wave spawns: its base coins and rate (0 to 1, how early it was called)
        /// of its extra coins, cut to whole coins; each registration pays once.
        /// </summary>
        public void AddWaveCoin(float rate)
        {
            int coin = waveBaseCoin + (int)(waveExtraCoin * rate);
            waveBaseCoin = 0;
            waveExtraCoin = 0;
            AddCoin(coin);
        }

        private void CoinUpdate()
        {
            BaseEvent<SceneEventCenter>.Instance.EventTrigger("LevelCoinUpdate", CurrentCoin);

            // The HUD counts from what it shows now to the new amount.
            animTween?.Kill();
            animTween = DOTween.To(() => animCoin, x =>
            {
                animCoin = x;
                BaseEvent<SceneEventCenter>.Instance.EventTrigger("LevelCoinAnimUpdate", animCoin);
            }, CurrentCoin, animTime);
        }
    }
}
