/*
 * Shadow enemy adding a SinkEnemy, a sinkHeight and an EnemySink action.
 */
using UnityEngine;
namespace Enemy
{
    public interface IShadowEnemySink:IShadowEnemy
    {
        BaseEnemy SinkEnemy { get; }
        void EnemySink();
        float sinkHeight { get; }
    }
}
