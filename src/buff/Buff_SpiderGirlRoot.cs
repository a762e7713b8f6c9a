/*
 * Declares an unstackable buff whose start and stop overrides are both empty, adding no behavior.
 */
using data;
using game;
using plug;
using so;
using UnityEngine;

namespace buff
{
    public class Buff_SpiderGirlRoot : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
        }

        protected override void OnStopBuff()
        {
        }
    }
}
