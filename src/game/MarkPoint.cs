/*
 * Tracks the one pickable the player holds and the hero pickable in play, and forwards each change
 * to the matching throw-range component. The scene registers those components through
 * SetPlayerThrowRange and SetHeroThrowRange, which must run before any pick or remove call,
 * because those calls go straight into the stored ranges. During GameState.Play, Update refreshes
 * the search radius of one range each frame.
 */
using UnityEngine;
using other;
using pick;
using Player;
using game.manager;
namespace game
{
    public class MarkPoint : Mono_Singleton<MarkPoint>
    {
        PlayerThrowRange playerThrowRange;
        HeroThrowRange heroThrowRange;
        /// <summary>
        /// Reads the range from PlayerController rather than the stored field; putting is refused
        /// whenever a hero is set.
        /// </summary>
        public bool PlayerCanPut => PlayerController.Instance.playerThrowRange.CanPut && !HeroCheck;
        public Pickable playerPick { get; private set; }
        public bool playerIsPick => PlayerController.Instance.gameObject.activeSelf&&playerPick != null;
        public Pickable hero { get; private set; }
        public bool HeroCheck => hero != null;
        public bool TowerCheck => playerPick != null && playerPick.pickableType == PickableType.Tower;
        public PickableType PlayerPickType => playerPick ==null ? PickableType.Null : playerPick.pickableType;
        public void SetHeroThrowRange(HeroThrowRange throwRange)
        {
            heroThrowRange = throwRange;
        }
        public void SetPlayerThrowRange(PlayerThrowRange throwRange)
        {
            playerThrowRange = throwRange;
        }

        #region Player
        public void SetPlayerPickable(Pickable pickable)
        {
            playerPick = pickable;
            playerThrowRange.SetPickable( playerPick);
            // The key prompt is switched on for any pickable except a rune stone;
            // RemoveTowerPickable switches it off again.
            if (!(pickable is RuneStonePickable)) {
                Mono_Singleton<ui.KeyPrompt>.Instance.ChangeText(true);
            }
        }

        public void RemoveTowerPickable()
        {
            playerThrowRange.RemovePickable();
            playerPick = null;
            Mono_Singleton<ui.KeyPrompt>.Instance.ChangeText(false);
        }
        #endregion

        #region Hero
        public void SetHeroPickable(HeroPickable hero)
        {
            this.hero = hero;
            heroThrowRange.SetPickable();
        }

        public void RemoveHeroPickable()
        {
            heroThrowRange.RemovePickable();
            this.hero = null;
        }
        #endregion

        private void Update()
        {
            if(GameManager.GameState!= GameState.Play) {
                return;
            }

            // The hero range takes priority: when both a hero and a player pick are set, only the
            // hero range is updated.
            if (HeroCheck)
            {
                heroThrowRange.UpdateRadiusFind();
            }
            else if (playerIsPick)
            {
                playerThrowRange.UpdateRadiusFind();
            }
        }
    }
}
