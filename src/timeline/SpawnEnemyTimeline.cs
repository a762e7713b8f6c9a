/*
 * Timeline clip type that spawns a wave's enemies. When a clip's playable starts playing, its
 * behaviour asks the EnemyGenerator singleton to spawn along the clip's ChildWaveData path.
 * TimelineManager collects these clips from SpawnEnemyTrack tracks and uses their start times as
 * the moments waves begin.
 */
using Enemy;
using so;

using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace timeline
{
    [System.Serializable]
    public class SpawnEnemyBehavior : PlayableBehaviour
    {
        /// <summary>
        /// Set per clip on the asset's template behaviour.
        /// </summary>
        public ChildWaveData childWaveData;

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            // repeatTimes counts extra runs, so repeatTimes 2 spawns 3 times.
            SpawnEnemy(childWaveData.repeatTimes + 1);
        }

        /// <summary>
        /// 在触发时生成敌人
        /// </summary>
        /// <param name="times"></param>
        private void SpawnEnemy(int times)
        {
            // Spawns through the shared EnemyGenerator using this clip's childWaveData.
            other.Class_Singleton<EnemyGenerator>.Instance.SpawnEnemyByPath(times, childWaveData);
        }
    }

    /// <summary>
    /// 清单：Assets/Create/Clip/SpawnEnemyClip
    /// </summary>
    [CreateAssetMenu(fileName = "SpawnEnemyClip", menuName = "Clip/SpawnEnemyClip", order = 0)]
    public class SpawnEnemyClipAsset : PlayableAsset
    {
        public SpawnEnemyBehavior SpawnEnemy = new SpawnEnemyBehavior();

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
            => ScriptPlayable<SpawnEnemyBehavior>.Create(graph, this.SpawnEnemy);
    }

    /// <summary>
    /// Track
    /// </summary>
    [TrackColor(1f, 0.7490196f, 0f)]
    [TrackClipType(typeof(SpawnEnemyClipAsset))]
    public class SpawnEnemyTrack : TrackAsset { }
}
