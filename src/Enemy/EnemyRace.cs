/*
 * Contract through which an enemy reports its EnemyRaceType race.
 */
using UnityEngine;
namespace Enemy
{
    public interface EnemyRace
    {
        EnemyRaceType EnemyRaceType { get; }
    }
}
