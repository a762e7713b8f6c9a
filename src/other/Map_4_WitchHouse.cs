/*
 * A clickable house that plays a knock animation per click and opens on particular knocks. It also
 * holds a pickup that puts a red mushroom into the basket when the player touches it. Clicks are
 * accepted only in Idle. When the Click animation completes, the knock count picks the next state,
 * one of three Open states or back to Idle, and then goes up by one. Open states return to Idle
 * when they finish. In challenge mode the count starts at 100.
 */
using DG.Tweening;
using game.Detail;
using game.manager;
using game.Other;
using plug;
using UnityEngine;

namespace other
{
    public class Map_4_WitchHouse : ClickableItem, IAnimatorController, IPlug
    {
        private int clickTimes;
        [SerializeField]
        private Check2DRange mushroom;
        private WitchHouseState curState
        {
            get
            {
                return animator.CurState;
            }
            set
            {
                animator.SetAnim(value);
            }
        }
        private Map_4_WitchHouse_AnimController animator;

        private void Awake()
        {
            animator = new Map_4_WitchHouse_AnimController(this);
            // Registers TriggerEnter2D as the pickup's handler, with 1f as the other setting.
            mushroom.Init(1f, TriggerEnter2D);
            if (GameManager.IsChallenge)
            {
                // Starting at 100 means no knock ever opens the house, since the switch below
                // opens only on 2, 5 and 8.
                clickTimes = 100;
            }
        }

        protected override void OnCursorClick()
        {
            // Clicks outside Idle are ignored, so a knock cannot be queued while an animation
            // plays.
            if (curState != WitchHouseState.Idle) return;
            curState = WitchHouseState.Click;
        }

        private void GiveMushroom()
        {
            Debug.Log("Give Mushroom");
            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_25);
            mushroom.gameObject.SetActive(true);
        }

        private void TriggerEnter2D(Collider2D col)
        {
            // Only colliders tagged Player collect the mushroom. The pickup is then hidden, so one
            // touch adds one mushroom.
            if (col.CompareTag("Player"))
            {
                Map_4_Basket.Instance.AddMushroomToBasket(Map4_Mushroom.Red);
                mushroom.gameObject.SetActive(false);
            }
        }

        public void AnimatorStateEnter()
        {
            switch (curState)
            {
                case WitchHouseState.Click:
                    Level_Audio_Level_4_1.Instance.Level_4_1_Knock_NormalFx.PlayClip();
                    break;
            }
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case WitchHouseState.Click:
                    // The count is read before it is incremented, so the 3rd, 6th and 9th knocks
                    // play Open_0, Open_1 and Open_2, and every other knock goes back to Idle.
                    switch (clickTimes)
                    {
                        case 2:
                            curState = WitchHouseState.Open_0;
                            break;
                        case 5:
                            curState = WitchHouseState.Open_1;
                            break;
                        case 8:
                            curState = WitchHouseState.Open_2;
                            break;
                        default:
                            curState = WitchHouseState.Idle;
                            break;
                    }
                    clickTimes++;
                    break;
                case WitchHouseState.Open_0:
                case WitchHouseState.Open_1:
                case WitchHouseState.Open_2:
                    curState = WitchHouseState.Idle;
                    break;
                default:
                    break;
            }
        }
    }
}
