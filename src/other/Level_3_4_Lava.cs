/*
 * Spawns lava fish on chosen waves: on each WaveChange event, every WaveSpawn entry that matches
 * the wave sends a LavaFish from start to end after its delay. The queue counts fish in flight, so
 * the loop sound plays while at least one is moving, and each fish's Complete call plays the
 * trigger sound.
 */
using System;
using System.Collections.Generic;
using data;
using game.manager;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_3_4_Lava : MonoBehaviour
    {
        [SerializeField] private LoopAudioClipFx loopFx;

        [SerializeField] private FxAudioSourceClip triggerFx;

        [SerializeField] private List<WaveSpawn> waveSpawn;
        [SerializeField] private int pathID;
        [SerializeField] private Transform enemyPoint;
        [SerializeField] private Transform targetPoint;
        [SerializeField] private Transform start;
        [SerializeField] private Transform end;

        /// <summary>
        /// Only the count is used; the bool values carry nothing.
        /// </summary>
        private Queue<bool> queue;

        private void Awake()
        {
            SceneEventCenter.Instance.AddListener<int>("WaveChange", WaveChange, false);
            queue = new Queue<bool>();
        }

        private void OnDestroy()
        {
            SceneEventCenter.Instance.RemoveListener<int>("WaveChange", WaveChange);
        }

        private void WaveChange(int wave)
        {
            foreach (var wave_Spawn in waveSpawn)
            {
                // waveIndex is one above the event value: an entry with waveIndex 3 fires when the
                // event carries 2.
                if (wave == wave_Spawn.waveIndex - 1)
                {
                    this.DelayExecute(wave_Spawn.waveTime, CurveMove);
                }
            }
        }

        private void CurveMove()
        {
            LavaFish lavaFish = LavaFish.Load();
            if (queue.Count == 0)
            {
                loopFx.PlayClip();
            }
            queue.Enqueue(true);
            lavaFish.FishMove(this, pathID,start.position, end.position,enemyPoint.position, targetPoint.position);
        }

        public void Complete()
        {
            queue.Dequeue();
            if (queue.Count == 0)
            {
                // With two fish in flight, the loop keeps playing after the first arrives and
                // stops after the second.
                loopFx.StopClip();
            }
            
            triggerFx.PlayClip();
        }
    }

    [Serializable]
    public class WaveSpawn
    {
        public int waveIndex;
        public float waveTime;
    }
}
