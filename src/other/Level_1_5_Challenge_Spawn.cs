/*
 * Turns the level's wave data into timed tentacle egg drops at fixed path nodes for challenge
 * mode. Awake maps the four path names to their child transforms. StartSpawn schedules parent
 * waves back to back by their durations. Each path's child waves start at their own startTime
 * after the parent fires. Each child wave repeats at repeatInterval and cycles through nodes 0, 1
 * and 2. Every spawn is passed to Level_1_5_Boss.Challenge_TentacleSpawn.
 */
using System.Collections.Generic;
using data;
using Enemy;
using so;
using timeline;
using UnityEngine;
using UnityEngine.Events;
using game.manager;

namespace other
{
    public class Level_1_5_Challenge_Spawn : MonoBehaviour
    {
        [SerializeField] private Transform path_0;
        [SerializeField] private Transform path_1;
        [SerializeField] private Transform path_2;
        [SerializeField] private Transform path_3;
        /// <summary>
        /// Keys must match ChildWaveData.pathId exactly; any other id makes the lookup in
        /// SpawnEnemy throw KeyNotFoundException.
        /// </summary>
        Dictionary<string, List<Transform>> pathNodesDic;
        private TimelineManager timelineManager;
        private TotalWaveData totalWaveData;

        private void Awake()
        {
            pathNodesDic = new Dictionary<string, List<Transform>>();
            pathNodesDic.Add("Path_0", new List<Transform>());
            pathNodesDic.Add("Path_1", new List<Transform>());
            pathNodesDic.Add("Path_2", new List<Transform>());
            pathNodesDic.Add("Path_3", new List<Transform>());
            for (int i = 0; i < path_0.childCount; i++)
            {
                pathNodesDic["Path_0"].Add(path_0.GetChild(i));
            }

            for (int i = 0; i < path_1.childCount; i++)
            {
                pathNodesDic["Path_1"].Add(path_1.GetChild(i));
            }

            for (int i = 0; i < path_2.childCount; i++)
            {
                pathNodesDic["Path_2"].Add(path_2.GetChild(i));
            }

            for (int i = 0; i < path_3.childCount; i++)
            {
                pathNodesDic["Path_3"].Add(path_3.GetChild(i));
            }
        }

        public void GetLevelData(LevelScriptObj levelScriptObj)
        {
            totalWaveData = levelScriptObj.LevelWaveData;
        }

        public void StartSpawn()
        {
            totalWaveData = GameManager.LevelScriptObj.LevelWaveData;
            // Start times accumulate: durations of 10, 15 and 20 give starts at 0, 10 and 25 s.
            float waitTime = 0;
            for (int i = 0; i < totalWaveData.parentWaves.Count; i++)
            {
                // item is declared inside the loop, so each delayed callback keeps its own wave.
                ParentWave item = totalWaveData.parentWaves[i];
                Debug.Log($"Duration    {item.Duration}");
                this.DelayExecute(waitTime, () =>
                {
                    Debug.Log($"waitTime    {waitTime}");
                    ParentWaveSpawn(item);
                });
                waitTime += item.Duration;
            }
        }

        private void ParentWaveSpawn(ParentWave parentWave)
        {
            for (int i = 0; i < parentWave.pathDatas.Count; i++)
            {
                PathData data = parentWave.pathDatas[i];
                PathWaveSpawn(data);
            }
        }

        private void PathWaveSpawn(PathData pathData)
        {
            for (int i = 0; i < pathData.totalWaveDatas.Count; i++)
            {
                ChildWaveData childWaveData = pathData.totalWaveDatas[i];
                // The delay counts from the moment the parent wave fires, not from StartSpawn.
                this.DelayExecute(childWaveData.startTime, () => { PathChildWaveSpawn(childWaveData); });
            }
        }

        private void PathChildWaveSpawn(ChildWaveData childWaveData)
        {
            // index is shared by all repeats of this child wave and wraps at 3. Five repeats
            // therefore use nodes 0, 1, 2, 0, 1, so each path needs at least three children.
            int index = 0;
            for (int i = 0; i < childWaveData.repeatTimes; i++)
            {
                this.DelayExecute(i * childWaveData.repeatInterval, () =>
                {
                    SpawnEnemy(childWaveData.pathId, index, childWaveData.enemySpawnData);
                    index++;
                    if (index >= 3)
                        index = 0;
                });
            }
        }

        private void SpawnEnemy(string path, int index, EnemySpawnData spawnData)
        {
            Vector3 spawnPoint = pathNodesDic[path][index].position;
            Level_1_5_Boss.Instance.Challenge_TentacleSpawn(spawnPoint, spawnData);
        }
    }
}
