using item;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    /// <summary>
    /// Keeps a flag at its number of soldiers: while the flag holds fewer than maxSoldier, every
    /// spawnTime seconds it calls its spawn action, which adds one. The owner runs Update each
    /// fixed step; a locked spawn waits.
    /// </summary>
    public class SoldierSpawn
    {
        /// <summary>
        /// Seconds from a free place to its new soldier, the shortest spawn cd of the soldier
        /// towers.
        /// </summary>
        private const float spawnTime = 5f;

        private readonly Flag flag;

        private readonly int maxSoldier;

        private readonly UnityAction spawnAction;

        private bool isLock;

        /// <summary>
        /// Time gathered toward the next soldier; it starts again once the flag is full.
        /// </summary>
        private float runtime;

        public SoldierSpawn(Flag flag, int maxSoldier, UnityAction spawnAction)
        {
            this.flag = flag;
            this.maxSoldier = maxSoldier;
            this.spawnAction = spawnAction;
        }

        public void LockSpawn(bool isLock)
        {
            this.isLock = isLock;
        }

        public void Update()
        {
            if (flag.soldierCount >= maxSoldier)
            {
                runtime = 0;
                return;
            }

            if (isLock)
            {
                return;
            }

            runtime += Time.deltaTime;
            if (runtime < spawnTime)
            {
                return;
            }

            runtime = 0;
            spawnAction?.Invoke();
        }
    }
}
