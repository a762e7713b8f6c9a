using UnityEngine;

namespace other
{
    /// <summary>
    /// A ring-shaped click prop of level 1-5: clicked while Active it rings (Trigger), pays its
    /// coins at coinPos the first time, and settles back to Active so it can ring again.
    /// Subclasses (PipeKirby) replace the click and the settling.
    /// </summary>
    public class ERing : SceneClickItem
    {
        [SerializeField] protected Transform coinPos;

        protected override void OnCursorClick()
        {
            if (curState != NormalState.Active) return;
            Level_Audio_Level_1_5.Instance.Level_1_5_ERingFx.PlayClip();
            curState = NormalState.Trigger;
            // addedCoin keeps the ring from paying more than once.
            if (!addedCoin)
            {
                Class_Singleton<game.manager.CoinManager>.Instance.GiveCoinWithFx(coinPos.position, giveCoin);
                addedCoin = true;
            }
        }

        public override void AnimatorStateComplete()
        {
            if (curState == NormalState.Trigger)
            {
                curState = NormalState.Active;
            }
        }
    }
}
