/*
 * Pools the wave flag objects in three queues, one per flag kind. A pop picks the kind from the
 * path's flag type and the wave index, makes a new instance when that queue is empty, then
 * reparents the flag and activates it. A push deactivates the flag, parks it at the shared pool
 * position and queues it again by its own type field.
 */
using System;
using System.Collections.Generic;
using so;
using UnityEngine;

namespace ui
{
    public class WaveFlag_Panel : other.Mono_Singleton<WaveFlag_Panel>
    {
        [SerializeField] private WaveFlag normalFlag;
        [SerializeField] private WaveFlag firstFlag;
        [SerializeField] private WaveFlag level_1_5_Boss_Flag;

        /// <summary>
        /// Each queue holds only inactive flags waiting to be reused.
        /// </summary>
        private Queue<WaveFlag> normalFlags;
        private Queue<WaveFlag> firstFlags;
        private Queue<WaveFlag> level_1_5_Boss_Flags;

        protected override void Awake()
        {
            this.normalFlags = new Queue<WaveFlag>();
            this.firstFlags = new Queue<WaveFlag>();
            this.level_1_5_Boss_Flags = new Queue<WaveFlag>();
        }

        /// <summary>
        /// A boss path wins over the wave index. Otherwise wave 0 gets the first-wave flag and
        /// every other wave the normal one; wave 3 on a non-boss path, for example, gets a normal
        /// flag.
        /// </summary>
        public WaveFlag PopWaveFlag(int wave, PathData data)
        {
            if (data.waveFlagType == WaveFlagType.Boss)
            {
                return PopLevel_1_5_Boss_WaveFlag();
            }

            if (wave == 0)
            {
                return PopFirstWaveFlag();
            }
            
            else
            {
                return PopNormalWaveFlag();
            }
        }

        public WaveFlag PopNormalWaveFlag()
        {
            // An empty pool grows by one instance, which is queued and taken straight back out
            // below.
            if (this.normalFlags.Count <= 0)
            {
                var flag = Instantiate(this.normalFlag, transform);
                this.normalFlags.Enqueue(flag);
            }

            var obj = this.normalFlags.Dequeue();
            // A flag may have been reparented while in use, so it goes back under this panel
            // before it is handed out.
            obj.transform.SetParent(transform);
            obj.gameObject.SetActive(true);
            
            return obj;
        }

        public WaveFlag PopFirstWaveFlag()
        {
            if (this.firstFlags.Count <= 0)
            {
                var flag = Instantiate(this.firstFlag, transform);
                this.firstFlags.Enqueue(flag);
            }

            var obj = this.firstFlags.Dequeue();
            obj.transform.SetParent(transform);
            obj.gameObject.SetActive(true);
            
            return obj;
        }
        
        public WaveFlag PopLevel_1_5_Boss_WaveFlag()
        {
            if (this.level_1_5_Boss_Flags.Count <= 0)
            {
                var flag = Instantiate(this.level_1_5_Boss_Flag, transform);
                this.level_1_5_Boss_Flags.Enqueue(flag);
            }

            var obj = this.level_1_5_Boss_Flags.Dequeue();
            obj.transform.SetParent(transform);
            obj.gameObject.SetActive(true);
            
            return obj;
        }
        
        public void PushWaveFlag(WaveFlag flag)
        {
            flag.gameObject.SetActive(false);
            flag.transform.position = other.ObjPool.poolPos;

            // The queue is picked from the flag's own type, not from the pop method that produced
            // it. An unknown type throws after the flag has already been deactivated and moved.
            switch (flag.type)
            {
                case WaveFlagType.Normal:
                    this.normalFlags.Enqueue(flag);
                    break;
                case WaveFlagType.First:
                    this.firstFlags.Enqueue(flag);
                    break;
                case WaveFlagType.Boss:
                    this.level_1_5_Boss_Flags.Enqueue(flag);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
