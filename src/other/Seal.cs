/*
 * Makes a seal that toggles on each click. From Idle, a click plays its sound and Trigger and, the
 * first time only, pays coins at coinPos. A click in any other state stops the sound and returns
 * to Idle.
 */
namespace other
{
    public class Seal : SceneClickItem
    {
        [UnityEngine.SerializeField] private UnityEngine.Transform coinPos;

        protected override void Awake()
        {
            idleTriggerAnimController = new IAT_AnimController(this);
            // Starts in Idle rather than the base's Active, because this click handler acts on
            // Idle.
            curState = NormalState.Idle;
            addedCoin = false;
        }

        protected override void OnCursorClick()
        {
            if (curState == NormalState.Idle)
            {
                Level_Audio_Level_2_1.Instance.Level_2_1_SealFx.PlayClip();
                curState = NormalState.Trigger;
                if (addedCoin == false)
                {
                    Class_Singleton<game.manager.CoinManager>.Instance.GiveCoinWithFx(coinPos.position, giveCoin);
                    addedCoin = true;
                }
            }
            else
            {
                Level_Audio_Level_2_1.Instance.Level_2_1_SealFx.StopClip();
                curState = NormalState.Idle;
            }
        }

        /// <summary>
        /// Left empty so that, unlike the base, Trigger is not moved to Idle when the animation
        /// completes; only clicks change the state.
        /// </summary>
        public override void AnimatorStateComplete()
        {
        }
    }
}
