/*
 * Freezes a character. Start plays an appear effect at the feet and adds Stun and Ice, then after
 * 0.62 seconds adds PlayerIce. The delayed step is skipped if the buff was stopped or restarted in
 * the meantime. startCount acts as a generation counter shared by start, stop and the delayed
 * callback. Stop bumps the counter, plays a disappear effect and removes all three states.
 */
using game;
using UnityEngine;

namespace buff
{
    public class Buff_Player_Ice : UnstackableBuff
    {
        private static float idleAnimPlayTime = 0.62f;
        private int startCount;
        protected override void BuffDataChange()
        {
        }

        protected override void OnStartBuff()
        {
            item.FxPlayer.PlayFx("Fx_IcedFx_Appear", AGOwner.FeetPos);
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Stun);
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.Ice);
            // Each start takes a new generation number and stop also bumps it, so a pending delay
            // from an earlier start sees a mismatch. For example, start makes 1, stop makes 2, and
            // the callback holding 1 returns.
            int currentStart = ++startCount;
            Mono_Extend.DelayExecute(AGOwner, idleAnimPlayTime, () =>
            {
                if (currentStart != startCount)
                {
                    return;
                }
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.PlayerIce);
            });

        }

        protected override void OnStopBuff()
        {
            startCount++;
            item.FxPlayer.PlayFx("Fx_IcedFx_Disappear", AGOwner.CenterPos);
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.PlayerIce);
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Stun);
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.Ice);
        }
    }
}
