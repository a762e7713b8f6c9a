using System.Collections.Generic;
using data;
using other;
using so;
using timeline;
using ui;
using UnityEngine;
using UnityEngine.Events;

namespace Enemy
{
    /// <summary>
    /// The live enemies of the level, and the enemy spawns the wave clips queue: a queued spawn
    /// happens when the wave timeline reaches its time, so it waits while the timeline is paused
    /// and keeps its distance to the playhead when the timeline is moved.
    /// </summary>
    public class EnemyManager : Mono_Singleton<EnemyManager>
    {
        public class EnemySpawnEvent : UnityEvent<BaseEnemy>
        {
        }

        public List<BaseEnemy> enemyList { get; private set; } = new List<BaseEnemy>();

        /// <summary>
        /// Raised for every enemy that comes onto the field, before it is placed.
        /// </summary>
        public EnemySpawnEvent onEnemySpawn { get; private set; } = new EnemySpawnEvent();

        public bool HadEnemy => enemyList.Count > 0;

        /// <summary>
        /// True while some live enemy can be hit.
        /// </summary>
        public bool HadCanFindEnemy => enemyList.Exists(CanFind);

        /// <summary>
        /// One of the enemies that can be hit, or null when there is none.
        /// </summary>
        public BaseEnemy randomEnemy
        {
            get
            {
                var enemies = enemyList.FindAll(CanFind);
                return enemies.Count > 0 ? enemies.RandomItem() : null;
            }
        }

        private readonly List<KeyValuePair<double, UnityAction>> spawnQueue = new List<KeyValuePair<double, UnityAction>>();

        private double lastTime;

        private static bool CanFind(BaseEnemy enemy)
        {
            return enemy.enemyDamageable.isAlive && enemy.enemyDamageable.EnableDamageable;
        }

        private static double TimelineTime => Mono_Singleton<TimelineManager>.Instance.currentDirectorTime;

        public static BaseEnemy Load(EnemyData data)
        {
            return PoolManager.Instance.PopCdObj<BaseEnemy>(data.Name, data.Path);
        }

        public BaseEnemy LoadEnemy(EnemyData data)
        {
            return Load(data);
        }

        public override void AfterSceneChange()
        {
            // Enemies and spawns of the old scene are dropped with it.
            enemyList = new List<BaseEnemy>();
            spawnQueue.Clear();
        }

        public void AddEnemy(BaseEnemy enemy)
        {
            if (enemyList.Contains(enemy))
            {
                return;
            }
            enemyList.Add(enemy);
            // The slot's first meeting opens the enemy in the book and pops its card.
            if (LocalEnemyThing.Meet(enemy.data.Name))
            {
                SingletonPanel<GameUi_NewThingPanel>.Instance.PopEnemyNewThingItem(enemy);
            }
            onEnemySpawn.Invoke(enemy);
        }

        public void RemoveEnemy(BaseEnemy enemy)
        {
            enemyList.Remove(enemy);
        }

        /// <summary>
        /// Every enemy leaves at once, without coins.
        /// </summary>
        public void KillAllEnemy()
        {
            foreach (var enemy in enemyList.ToArray())
            {
                enemy.DieWithOutDeadAnim();
            }
        }

        /// <summary>
        /// Every enemy but except leaves at once, without coins.
        /// </summary>
        public void KillAllEnemy(BaseEnemy except)
        {
            foreach (var enemy in enemyList.ToArray())
            {
                if (enemy != except)
                {
                    enemy.DieWithOutDeadAnim();
                }
            }
        }

        /// <summary>
        /// Queues spawn to run when the wave timeline has gone delay seconds further.
        /// </summary>
        public void AddSpawn(float delay, UnityAction spawn)
        {
            lastTime = TimelineTime;
            spawnQueue.Add(new KeyValuePair<double, UnityAction>(lastTime + delay, spawn));
        }

        /// <summary>
        /// Called when the timeline's time is set: queued spawns keep their distance to the
        /// playhead, so a wave called early or replayed does not spawn its queued enemies at once.
        /// </summary>
        public void UpdateTime()
        {
            double time = TimelineTime;
            double delta = time - lastTime;
            for (int i = 0; i < spawnQueue.Count; i++)
            {
                spawnQueue[i] = new KeyValuePair<double, UnityAction>(spawnQueue[i].Key + delta, spawnQueue[i].Value);
            }
            lastTime = time;
        }

        private void Update()
        {
            if (spawnQueue.Count == 0)
            {
                return;
            }
            double time = TimelineTime;
            lastTime = time;
            // Spawned in the order they were queued; a spawn may queue further ones.
            var due = spawnQueue.FindAll(spawn => spawn.Key <= time);
            spawnQueue.RemoveAll(spawn => spawn.Key <= time);
            foreach (var spawn in due)
            {
                spawn.Value.Invoke();
            }
        }
    }
}
