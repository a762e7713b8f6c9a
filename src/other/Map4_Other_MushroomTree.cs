/*
 * Starts timed bursts of Map4_TreeMushroom spawns on configured waves and hands out positions from
 * shuffled child points. Awake sets the static Instance to itself and collects the children of
 * AppearPointList and SpawnPointList. It queues each set in shuffled order and subscribes to
 * WaveChange. Every MushroomTreeSpawn entry whose wave matches waits its waveTime, then starts a
 * burst that places mushrooms at appear points. GetRandomSpawnPoint draws from the spawn points in
 * the same way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Map_4_MushroomTree : MonoBehaviour
    {
        [SerializeField]
        private List<MushroomTreeSpawn> mushroomTreeSpawns = new List<MushroomTreeSpawn>();

        private Transform appearPoint;
        private Transform spawnPoint;
        public static Map_4_MushroomTree Instance { get; private set; }

        private List<Transform> appearPointList;
        private List<Transform> spawnPointList;

        private Queue<Transform> appearPointQueue;
        private Queue<Transform> spawnPointQueue;

        private void Awake()
        {
            // Instance ends up as whichever object woke last.
            Instance = this;
            appearPointList = new List<Transform>();
            spawnPointList = new List<Transform>();

            // transform.Find needs direct children with these exact names. If one is missing, the
            // field is null and the loop that reads its childCount throws.
            appearPoint = transform.Find("AppearPointList");
            spawnPoint = transform.Find("SpawnPointList");

            for (int i = 0; i < appearPoint.childCount; i++)
            {
                appearPointList.Add(appearPoint.GetChild(i));
            }
            for (int i = 0; i < spawnPoint.childCount; i++)
            {
                spawnPointList.Add(spawnPoint.GetChild(i));
            }
            appearPointQueue = Shuffle.ShuffleListItem(appearPointList);
            spawnPointQueue = Shuffle.ShuffleListItem(spawnPointList);
            BaseEvent<SceneEventCenter>.Instance.AddListener<int>("WaveChange", WaveChange);
        }

        private void OnDestroy()
        {
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void WaveChange(int wave)
        {
            foreach (MushroomTreeSpawn spawn in mushroomTreeSpawns)
            {
                // waveIndex is matched against the event value plus one, so an entry with
                // waveIndex 3 fires when the event reports 2. Several entries can match the same
                // wave, and each starts its own burst.
                if (wave == spawn.waveIndex - 1)
                {
                    this.DelayExecute(spawn.waveTime, () =>
                    {
                        LoopSpawn(spawn);
                    });
                }
            }
        }

        private void LoopSpawn(MushroomTreeSpawn spawn)
        {
            // spawnDelayTime and spawnCount are passed as the loop's interval and count. Each
            // mushroom gets the next appear point and jumpDelayTime.
            this.LoopDelayExecute(spawn.spawnDelayTime, spawn.spawnCount, (index) =>
            {
                Map4_TreeMushroom.Load().Init(GetRandomAppearPoint(),spawn.jumpDelayTime);
            });
        }

        public Vector3 GetRandomAppearPoint()
        {
            // Points are taken from the queue until it is empty, then a new queue is shuffled from
            // the full list. With 4 points, calls 1 to 4 drain the queue and call 5 reshuffles.
            if (appearPointQueue.Count <= 0)
            {
                appearPointQueue = Shuffle.ShuffleListItem(appearPointList);
            }
            return appearPointQueue.Dequeue().position;
        }

        public Vector3 GetRandomSpawnPoint()
        {
            if (spawnPointQueue.Count <= 0)
            {
                // Refills the queue the same way as GetRandomAppearPoint, but from spawnPointList.
                spawnPointQueue = Shuffle.ShuffleListItem(spawnPointList);
            }
            return spawnPointQueue.Dequeue().position;
        }

    }

    /// <summary>
    /// Adds burst settings to the wave fields it inherits: the gap between spawns, a delay handed
    /// to each mushroom's Init, and how many to spawn.
    /// </summary>
    [Serializable]
    public class MushroomTreeSpawn : WaveSpawn
    {
        public float spawnDelayTime;
        public float jumpDelayTime;
        public int spawnCount;
    }
}
