using System;
using System.Collections.Generic;
using other;
using so;

namespace data
{
    /// <summary>
    /// One spawn group: the enemies that come out together in a formation, repeated repeatTimes
    /// more times every repeatInterval seconds.
    /// </summary>
    [Serializable]
    public class EnemySpawnData
    {
        public FormationType formationType = FormationType.Single;

        /// <summary>
        /// 阵型间距
        /// </summary>
        public float offset;

        public List<EnemyData> enemyDatas = new List<EnemyData>();

        public int repeatTimes; //重复生成次数
        public float repeatInterval = 1f; //每次重复时间

        /// <summary>
        /// Every enemy of the group once per run: 3 enemies with repeatTimes 1 give 6.
        /// </summary>
        public int enemyCount => enemyDatas.Count * (repeatTimes + 1);

        /// <summary>
        /// From the first run to the last: repeatTimes 2 at 1.5 s give 3 seconds.
        /// </summary>
        public float waveDuration => repeatTimes * repeatInterval;
    }
}
