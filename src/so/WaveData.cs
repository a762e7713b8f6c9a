/*
 * Flat wave layout per path. A PathWaveData sorts its entries, records the lowest and highest
 * waveIndex among them, and copies its pathId onto each entry so every spawn entry knows which
 * path it uses.
 */
using System;
using System.Collections.Generic;
using data;
using so;
using ui;
using UnityEngine;

namespace so
{
    [Serializable]
    public class PathWaveData
    {
        [HideInInspector] public string pathId;

        public int minWaveIndex;
        public int maxWaveIndex;

        //由这个再多少个pathid组成
        public List<EachWaveData> totalWaveDatas = new List<EachWaveData>();

        /// <summary>
        /// A null or empty list leaves minWaveIndex and maxWaveIndex unchanged. Otherwise the list
        /// is sorted by waveIndex*100 + waitTime (wave 2 at 3s is keyed 203), and its first and
        /// last entries give the range.
        /// </summary>
        public void SortWave()
        {
            if (totalWaveDatas == null || totalWaveDatas.Count == 0)
            {
                return;
            }

            totalWaveDatas.Sort(Comparison);
            minWaveIndex = totalWaveDatas[0].waveIndex;
            maxWaveIndex = totalWaveDatas[totalWaveDatas.Count - 1].waveIndex;
            //赋值pathid
            foreach (var t      in totalWaveDatas)
                t.pathId = pathId;
        }

        int Comparison(EachWaveData a, EachWaveData b)
        {
            var a1 = a.waveIndex * 100 + a.waitTime;
            var a2 = b.waveIndex * 100 + b.waitTime;
            return a1.CompareTo(a2);
        }
    }

    [Serializable]
    public class EachWaveData
    {
        [HideInInspector] public string pathId; //改变pathId，来指定具体生成在哪一个path；

        public int waveIndex;
        public float waitTime;

        public int repeatTimes; //重复生成次数
        public float repeatInterval = 1f; //每次重复时间 这里没有区分初始等待时间并且 是一致的
        public EnemySpawnData enemySpawnData;

        public EachWaveData()
        {
            enemySpawnData = new EnemySpawnData();
        }

        /// <summary>
        /// For example, repeatTimes 2 and repeatInterval 1.5 give 2*1.5 + 1 = 4 seconds.
        /// </summary>
        public float Duration => repeatTimes * repeatInterval + 1; //一次持续是1秒
    }

    [Serializable]
    public class WaveDetail
    {
        [HideInInspector] public int waveIndex;

        public int waveBaseCoin;
        public int waveExtraCoin;

        public float WaveStartTime;
    }
}
