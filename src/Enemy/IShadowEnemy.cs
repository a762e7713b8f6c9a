/*
 * Adds an EnemyShadow accessor to the IPlayerLight break and resume hooks.
 */
using UnityEngine;
namespace Enemy
{
    public interface IShadowEnemy:IPlayerLight
    {
        EnemyShadow EnemyShadow { get; }
    }
}
