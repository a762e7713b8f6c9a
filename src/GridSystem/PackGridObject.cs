/*
 * Empty MonoBehaviour with no members of its own.
 */
using UnityEngine;

namespace GridSystem
{
    public class PackGridObject : MonoBehaviour
    {
    }
}
