/*
 * An empty MonoBehaviour with no members or behavior of its own.
 */
using UnityEngine;

namespace other
{
    public class LevelMapSprite : MonoBehaviour
    {
    }
}
