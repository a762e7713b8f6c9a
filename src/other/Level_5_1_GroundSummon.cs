/*
 * A clickable ground spot that reveals child eggs one at a time and summons an enemy on the last
 * one. Awake collects and hides every child of eggParent. It also starts a ground effect that
 * replays every 2 to 4 seconds until the first click. Each accepted click replays fx and shows
 * only the egg that matches the click count. The click then either schedules a coin reward plus an
 * achievement, or on the final egg plays a sound and summons the enemy about two seconds later.
 * ClickInterval throttles clicks, and clicks are ignored once every egg has been shown.
 */
using DG.Tweening;
using game.Bullet;
using game.Detail;
using game.manager;
using game.Other;
using plug;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace other
{
    public class Level_5_1_GroundSummon : ClickableItem
    {
        [SerializeField]
        private int giveCoin = 10;
        private int curClickTimes;
        [SerializeField]
        private int  ClickInterval;
        private bool canClick;
        [SerializeField]
        private GameObject fx;
        [SerializeField]
        private Transform giveCoinTransform;
        [SerializeField]
        private Transform eggParent;
        [SerializeField]
        private GameObject groundFx;
        private List<GameObject> eggs;
        [SerializeField]
        private so.EnemyData enemyData;

        private void Awake()
        {
            eggs = new List<GameObject>();
            for (int i = 0; i < eggParent.childCount; i++)
            {
                var egg = eggParent.GetChild(i).gameObject;
                eggs.Add(egg);
                egg.SetActive(false);
            }
            canClick = true;

            DelayGroundFxPlay();
        }

        /// <summary>
        /// Each timer reschedules itself. The chain stops the first time the timer fires after a
        /// click, because curClickTimes is then above zero.
        /// </summary>
        private void DelayGroundFxPlay()
        {
            // The int overload of Random.Range excludes its upper bound, so each wait is 2, 3 or 4
            // whole seconds.
            this.DelayExecute(UnityEngine.Random.Range(2, 5), () =>
            {
                if (curClickTimes == 0)
                {
                    groundFx.SetActive(false);
                    // Deactivating before activating makes the object go through enabling again,
                    // even if it was already active.
                    groundFx.SetActive(true);
                    DelayGroundFxPlay();
                }
            });
        }

        protected override void OnCursorClick()
        {
            if (!canClick) return;
            // Once curClickTimes reaches eggs.Count, every egg has been shown and the summon
            // scheduled, so any further click does nothing.
            if (curClickTimes >= eggs.Count)
            {
                return;
            }
            canClick = false;
            // canClick stays false for ClickInterval seconds, a whole number because the field is
            // an int.
            this.DelayExecute(ClickInterval, () =>
            {
                canClick = true;
            });
            fx.gameObject.SetActive(false);
            fx.gameObject.SetActive(true);

            for (int i = 0; i < eggs.Count; i++)
            {
                // Shows exactly one egg and hides the rest. The first click (curClickTimes 0)
                // shows child 0, the second shows child 1, and so on.
                eggs[i].SetActive(curClickTimes == i);
            }

            // With five eggs, clicks 1 to 4 (curClickTimes 0 to 3) each pay coins and unlock one
            // achievement, and click 5 (curClickTimes 4) summons. With more than five eggs, the
            // extra middle clicks still pay coins but match no switch case.
            if (curClickTimes < eggs.Count - 1)
            {

                // The coins are paid 0.6 seconds after the click, at giveCoinTransform.
                this.DelayExecute(0.6f, () =>
                {
                    CoinManager.Instance.GiveCoinWithFx(giveCoinTransform.position, giveCoin);
                });
                switch (curClickTimes)
                {
                    case 0:
                        SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_33);
                        break;
                    case 1:
                        SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_34);
                        break;
                    case 2:
                        SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_35);
                        break;
                    case 3:
                        SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_36);
                        break;

                }

            }
            else if (curClickTimes == eggs.Count - 1)
            {
                SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_37);
                Level_Audio_Level_5_1.Instance.Level_1_2_DevilSheepBianShengFx.PlayClip();
                this.DelayExecute(2.02f, SummonDevilSheep);
            }
            // The counter is incremented after the branches, so the checks above see the
            // zero-based index of the current click.
            curClickTimes++;

        }

        private void SummonDevilSheep()
        {
            // The enemy appears at this object's own position.
            Enemy.EnemyManager.Instance.LoadEnemy(enemyData).InitEnemy(transform.position);
        }
    }
}
