/*
 * Describes spawn waves as a tree: a TotalWaveData holds parent waves, each parent holds paths,
 * and each path holds child waves that carry the EnemySpawnData. Totals roll upward. Enemy counts
 * are summed over every child of every path, and a parent's duration is its longest path, which in
 * turn is its longest child. SortWave and PathWaveDataChange renumber indices after edits. The
 * enemySpawnDatas property groups a child's enemies by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using data;
using ui;
using UnityEngine;

namespace so
{
    [Serializable]
    public class TotalWaveData
    {
        /// <summary>
        /// Sets each parent's waveIndex to its list position, so the parentWaveIndex labels follow
        /// list order after inserts or reordering.
        /// </summary>
        private void PathWaveDataChange()
        {
            for (var i = 0; i < parentWaves.Count; i++)
            {
                parentWaves[i].waveIndex = i;
            }
        }

        public List<ParentWave>    parentWaves=new List<ParentWave>();
    }

    [Serializable]
    public class ParentWave
    {
        [HideInInspector] public int waveIndex;

        public string parentWaveIndex => $"ParentWave_{waveIndex}";

        /// <summary>
        /// Sums every child wave in every path, each already multiplied by its own repeats. The
        /// result is zero when there are no children.
        /// </summary>
        public int EnemyCount => pathDatas.SelectMany(pathData => pathData.totalWaveDatas)
            .Sum(data => data.enemyCount);


        public int WaveCoinCount;

        //基础金币要除没怪 又有多余金币
        public int WaveDeadCount => WaveCoinCount / EnemyCount;
        /// <summary>
        /// This is the remainder of splitting WaveCoinCount over EnemyCount. For example, 103 coins
        /// over 10 enemies gives 10 each with 3 left over. An EnemyCount of zero throws
        /// DivideByZeroException.
        /// </summary>
        public int RedundantCoin => WaveCoinCount % EnemyCount;

        public List<PathData> pathDatas = new List<PathData>();

        //该波时长其实就是由子波中最长的波决定的 所以不写进List类中，只是一个计算方法
        public float Duration
        {
            get
            {
                float length = 0;
                foreach (var pathData in pathDatas)
                {
                    if (pathData.Duration > length) length = pathData.Duration;
                }

                return length;
            }
        }
    }

    [Serializable]
    public class PathData
    {
        public int pathID; //同元素波的intIndex 作为路径指向的id

        public string pathId => $"Path_{pathID}";

        public WaveFlagType waveFlagType;
        public List<ChildWaveData> totalWaveDatas = new List<ChildWaveData>();

        public float Duration
        {
            get
            {
                var length = 0f;
                for (int j = 0; j < totalWaveDatas.Count; j++)
                {
                    float waveDuration = totalWaveDatas[j].waveDuration;
                    if (waveDuration > length) length = waveDuration;
                }

                return length;
            }
        }

        /// <summary>
        /// Sorts the children by the weighted key, renumbers them from 0 upward, and stamps this
        /// path's pathID on each. Because waveIndex is overwritten with the position, later sorts
        /// mostly keep the current order.
        /// </summary>
        public void SortWave()
        {
            if (totalWaveDatas == null)
            {
                return;
            }

            totalWaveDatas.Sort(Comparison);
            for (int i = 0; i < totalWaveDatas.Count; i++)
            {
                totalWaveDatas[i].waveIndex = i;
                totalWaveDatas[i].pathID = pathID;
            }
        }

        /// <summary>
        /// waveIndex dominates only while startTime stays under 100. For example, index 1 at 5s
        /// gives 105 and index 0 at 120s gives 120, so index 1 sorts first.
        /// </summary>
        int Comparison(ChildWaveData a, ChildWaveData b)
        {
            var a1 = a.waveIndex * 100 + a.startTime;
            var a2 = b.waveIndex * 100 + b.startTime;
            return a1.CompareTo(a2);
        }
    }

    [Serializable]
    public class ChildWaveData
    {
        [HideInInspector] public int waveIndex;
        public int pathID;
        public float startTime;
        public int repeatTimes; //重复生成次数
        public float repeatInterval = 1f; //每次重复时间 这里没有区分初始等待时间并且 是一致的
        public EnemySpawnData enemySpawnData;

        public ChildWaveData()
        {
            enemySpawnData = new EnemySpawnData();
        }


        public string pathId => $"Path_{pathID}";
        public string childWaveIndex => $"ChildWave_{waveIndex}";
        private bool showRepeatInterval => repeatTimes >= 1;

        /// <summary>
        /// Each repeat spawns the whole group again, so 3 enemies with repeatTimes 2 gives 3*3 = 9.
        /// </summary>
        public int enemyCount => enemySpawnData.enemyCount * (repeatTimes + 1);


        /// <summary>
        /// Builds a new dictionary on every read. The first enemy of a name adds an entry with
        /// count one and later ones increment it. Each count is then scaled by the spawn data's
        /// repeatTimes+1 and again by this wave's repeatTimes+1, so two of one name with 1 and 2
        /// repeats gives 2*2*3 = 12.
        /// </summary>
        public ChildWaveEnemyDataDic enemySpawnDatas
        {
            get
            {
                ChildWaveEnemyDataDic dataDic = new ChildWaveEnemyDataDic();
                foreach (var data in enemySpawnData.enemyDatas)
                {
                    var name = data.Name;
                    if (!dataDic.ContainsKey(name))
                        dataDic.Add(name, new ChildWaveEnemyData(name));
                    else
                        dataDic[name].enemyCount++;
                }

                foreach (var waveEnemyData in dataDic.Values)
                {
                    waveEnemyData.enemyCount *= enemySpawnData.repeatTimes + 1;
                }

                //有必要单独也*次循环

                foreach (var waveEnemyData in dataDic.Values)
                {
                    waveEnemyData.enemyCount *= repeatTimes + 1;
                }

                return dataDic;
            }
        }

        /// <summary>
        /// End time of the child wave: start offset plus repeat gaps plus one spawn pass. For
        /// example, startTime 2, repeatTimes 3, repeatInterval 1 and spawn length 4 gives 9.
        /// </summary>
        public float waveDuration =>
            repeatTimes * repeatInterval + enemySpawnData.waveDuration +
            startTime;
    }

    public class ChildWaveEnemyDataDic : SerializableDic<string, ChildWaveEnemyData>
    {
    }

    public class ChildWaveEnemyData
    {
        public string enemyName;
        public int enemyCount;

        /// <summary>
        /// Starts at one because an entry is created for the first enemy of its name.
        /// </summary>
        public ChildWaveEnemyData(string enemyName)
        {
            this.enemyName = enemyName;
            enemyCount = 1;
        }
    }
}
