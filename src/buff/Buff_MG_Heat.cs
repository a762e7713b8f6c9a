/*
 * Declares an unstackable buff whose start and stop overrides are both empty, so it adds no
 * behavior of its own.
 */
using game;
using plug;
using so;
using tower;
using UnityEngine;

namespace buff
{
    public class Buff_MG_Heat: UnstackableBuff
    {
        protected override void OnStartBuff()
        {
        }

        protected override void OnStopBuff()
        {
        }
    }
}
