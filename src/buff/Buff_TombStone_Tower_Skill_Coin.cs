/*
 * Pays a coin bonus when the buff stops on an enemy that is no longer alive. It also plays the
 * tombstone skill audio and a coin effect at the enemy's head. Stopping on a living enemy, or on a
 * non-enemy owner, does nothing.
 */
using UnityEngine;
using tower;
using game;
using plug;
using game.manager;
using data;
using so;


namespace buff
{
    public class Buff_TombStone_Tower_Skill_Coin: UnstackableBuff
    {
        private static float extraCoinRate = 20f;

        protected override void OnStopBuff()
        {
            var m_enemy = AGOwner as Enemy.BaseEnemy;
            if (m_enemy != null)
            {
                if (!m_enemy.enemyDamageable.isAlive)
                {
                    // The bonus is deadCoin scaled by Extend.percent(extraCoinRate), truncated to
                    // an int.
                    int m_coin = (int)(m_enemy.TempParameter.deadCoin * Extend.percent(extraCoinRate));
                    other.Class_Singleton<CoinManager>.Instance.AddCoin(m_coin);
                    SingletonSo<TowerAudioFxSo>.Instance.Tower_TombStone_SkillAudioSourceClip.PlayClip();
                    item.FxPlayer.PlayFx("Fx_Tombstone_Coin", m_enemy.HeadPos);
                }
            }
        }
    }
}
