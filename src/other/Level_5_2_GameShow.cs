/*
 * Overrides the base controller's Update with an empty body, so the base Update never runs for
 * this object.
 */
using game;
using plug;
using UnityEngine;

namespace other
{
    public class Level_5_2_GameShow : Map5_GameShowController
    {
        protected override void Update()
        {
            //do nothing
        }
    }
}
