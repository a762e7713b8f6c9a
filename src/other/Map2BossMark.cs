/*
 * A clickable mark that cycles through markSprites. Each accepted click unlocks an achievement,
 * plays a sound and an effect at the mark, and advances to the next sprite. Clicks within 0.2 s of
 * an accepted click are ignored. Awake needs a SpriteRenderer on the object and at least one
 * sprite.
 */
using System.Collections.Generic;
using game.Detail;
using item;
using so;
using UnityEngine;

namespace other
{
    public class Map2BossMark : ClickableItem
    {
        [SerializeField] private List<Sprite> markSprites;
        [SerializeField] private FxData fxData;

        private SpriteRenderer markSpriteRenderer;
        private int index;
        private bool cantClick;

        private void Awake()
        {
            markSpriteRenderer = GetComponent<SpriteRenderer>();
            index = 0;
            markSpriteRenderer.sprite = markSprites[index];
            cantClick = false;
        }

        protected override void OnCursorClick()
        {
            if (cantClick)
            {
                return;
            }

            // Blocks further clicks for 0.2 s, so quick repeats do not skip sprites or replay the
            // sound.
            cantClick = true;
            this.DelayExecute(0.2f, () =>
            {
                cantClick = false;
            });

            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_15);
            Level_Audio_Level_2_5.Instance.Level_2_5_Mask_ClickFx.PlayClip();
            FxPlayer.PlayFx(fxData, transform.position);

            index++;
            // Wraps around: with three sprites the index goes 0→1→2→0.
            if (index >= markSprites.Count)
            {
                index = 0;
            }
            markSpriteRenderer.sprite = markSprites[index];
        }
    }
}
