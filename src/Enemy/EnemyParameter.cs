using data;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// The numbers of one enemy kind: its book id, the core hp it costs when it gets through, the
    /// coins it pays on death, and its damager, damageable and move parameters.
    /// </summary>
    [System.Serializable]
    public class EnemyParameter : BaseParameter
    {
        /// <summary>
        /// Positive ids go into the normal enemy book; map bosses use ids below -1000.
        /// </summary>
        public int id;

        /// <summary>
        /// 导致玩家掉血
        /// </summary>
        public int lossHp;

        /// <summary>
        /// 死亡时可获得雪币
        /// </summary>
        public int deadCoin;

        public plug.DamagerParameter damagerParameter = new plug.DamagerParameter();
        public plug.DamageableParameter damageableParameter = new plug.DamageableParameter();
        public plug.MoveableParameter moveableParameter;

        /// <summary>
        /// A copy for one enemy, with its own damager and damageable parameters, so what the
        /// enemy changes on it (its hp scaled by the difficulty, say) stays off the data.
        /// </summary>
        public EnemyParameter CreateParameter()
        {
            return new EnemyParameter
            {
                Name = Name,
                id = id,
                lossHp = lossHp,
                deadCoin = deadCoin,
                damagerParameter = JsonUtility.FromJson<plug.DamagerParameter>(JsonUtility.ToJson(damagerParameter)),
                damageableParameter = JsonUtility.FromJson<plug.DamageableParameter>(JsonUtility.ToJson(damageableParameter)),
                moveableParameter = moveableParameter
            };
        }
    }
}
