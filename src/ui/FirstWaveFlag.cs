/*
 * First-wave flag that starts in the Trigger state, skipping the countdown. Its empty
 * AnimatorStateEnter means entering Trigger does not jump the timeline by itself.
 */
using DG.Tweening;
using game.Detail;
using game.manager;
using game.Other;
using item;
using other;
using plug;
using so;
using timeline;
using UnityEngine;
using UnityEngine.UI;
using data;

namespace ui
{
    public class FirstWaveFlag : WaveFlag
    {
        public override WaveFlagType type => WaveFlagType.First;

        protected override void RefreshPath(Vector3 start)
        {
            base.RefreshPath(start);
            curState = CountDownType.Trigger;
        }

        public override void AnimatorStateEnter()
        {
            
        }
    }
}
