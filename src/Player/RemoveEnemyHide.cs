using UnityEngine;

namespace Player
{
    /// <summary>
    /// Marks a scene object near which an enemy can't be grabbed: a held enemy brought within 2
    /// units of it is let go (GrabEnemy).
    /// </summary>
    public class RemoveEnemyHide : MonoBehaviour
    {
    }
}
