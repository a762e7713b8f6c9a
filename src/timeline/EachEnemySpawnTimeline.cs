/*
 * Declares a Timeline clip type with an empty behaviour, and a track that accepts only these
 * clips; such a clip runs no logic of its own. TimelineManager.LoadTimeline gathers clips only
 * from SpawnEnemyTrack, so these clips are not counted as wave spawns.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

namespace timeline
{
    [System.Serializable]
    public class EachEnemySpawnBehavior : PlayableBehaviour
    {
    }
    /// <summary>
    /// 清单：Assets/Create/Clip/EachEnemySpawnClipAsset
    /// </summary>
    [CreateAssetMenu(fileName = "EachEnemySpawnClipAsset", menuName = "Clip/EachEnemySpawnClipAsset", order = 0)]
    public class EachEnemySpawnClipAsset : PlayableAsset 
    {
        /// <summary>
        /// Template behaviour handed to ScriptPlayable.Create for each played clip.
        /// </summary>
        public EachEnemySpawnBehavior SpawnEnemy = new EachEnemySpawnBehavior();
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
            => ScriptPlayable<EachEnemySpawnBehavior>.Create(graph, this.SpawnEnemy);
}
    /// <summary>
    /// Track
    /// </summary>
    [TrackColor(1f, 0f, 0.7490196f)]
    [TrackClipType(typeof(EachEnemySpawnClipAsset))]
    public class EachEnemySpawnTrack : TrackAsset { }
}
