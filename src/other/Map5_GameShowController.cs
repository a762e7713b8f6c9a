using System.Collections.Generic;
using Enemy;
using UnityEngine;

namespace other
{
    /// <summary>
    /// Level controller of map 5. The levels of the map (5-2 and the 5-3 boss level) derive from
    /// it and change the base flow where they need to; the map's own things (Map5Thing, the
    /// lights and shadows) live in the level item. Bayna, the witch of 5-1, comes with a wave of
    /// its timeline; this controller gives her the stops of her path (baynaStops, four nav point
    /// indices) once she stands on it.
    /// </summary>
    public class Map5_GameShowController : GameShowController
    {
        [SerializeField] private List<int> baynaStops = new List<int>();

        protected override void Awake()
        {
            base.Awake();
            BaseEvent<SceneEventCenter>.Instance.AddListener<BaseEnemy>("OnEnemySpawn", OnEnemySpawn);
        }

        protected override void OnMonoDestroy()
        {
            base.OnMonoDestroy();
            BaseEvent<SceneEventCenter>.Instance.RemoveListener<BaseEnemy>("OnEnemySpawn", OnEnemySpawn);
        }

        /// <summary>
        /// Bayna is popped before the wave puts her on her path, so her stops are given at the end
        /// of that frame.
        /// </summary>
        private void OnEnemySpawn(BaseEnemy enemy)
        {
            if (enemy is Map5WitchBayna bayna)
            {
                this.FrameEndExecute(() => bayna.SetTargetPos(baynaStops[0], baynaStops[1], baynaStops[2], baynaStops[3]));
            }
        }
    }
}
