/*
 * Boss-wave variant of the wave flag. RefreshPath puts it straight into the Trigger state, so the
 * countdown stages never run. It jumps the timeline only when the Trigger animation completes, not
 * when that state is entered. When released, it goes back to the panel pool without the disappear
 * effect.
 */
using DG.Tweening;
using game.Detail;
using game.manager;
using game.Other;
using item;
using plug;
using so;
using timeline;
using UnityEngine;
using UnityEngine.UI;
using other;
using data;

namespace ui
{
    public class BossWaveFlag : WaveFlag
    {
        public override WaveFlagType type => WaveFlagType.Boss;

        protected override void RefreshPath(Vector3 start)
        {
            base.RefreshPath(start);
            curState = CountDownType.Trigger;
        }

        void PlayAudioFx()
        {
            SingletonSo<BossAudioFxSo>.Instance.Level_1_5_Boss_BossFlagIconFx.PlayClip();
        }
        protected override void OnCursorClick()
        {
            // Only clears the hover flag, so a player click never calls TimelineJump on this flag.
            DetailManager.CursorHoverClick = false;
        }

        public override void AnimatorStateEnter()
        {
            switch (curState)
            {
                case CountDownType.Trigger:
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (curState)
            {
                case CountDownType.Trigger:
                    TimelineJump();
                    break;
            }
        }

        protected override void ReleaseObj()
        {
            isClicked = false;
            cdLocker.Reset();
            Mono_Singleton<WaveFlag_Panel>.Instance.PushWaveFlag(this);
        }
    }
}
