using game;
using game.Other;
using item;
using other;
using pick;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// Where the player would throw what he carries: among the keepers within his throw radius,
    /// the one nearest the cursor. The player's child "ThrowRange", the circle of his reach, shows
    /// while he carries something, and the chosen keeper is marked.
    /// </summary>
    public class PlayerThrowRange
    {
        private readonly PlayerController player;
        private readonly GameObject rangeObj;
        private readonly float radius;

        private Pickable pickable;

        public PickableKeeper CursorKeeper { get; private set; }

        public bool CanPut => CursorKeeper != null && CursorKeeper.PlayerCanPut;

        /// <summary>
        /// Registers itself with MarkPoint, which drives it while the player carries something.
        /// </summary>
        public PlayerThrowRange(PlayerController player, float radius)
        {
            this.player = player;
            this.radius = radius;
            rangeObj = player.transform.Find("ThrowRange").gameObject;
            rangeObj.SetActive(false);
            Mono_Singleton<MarkPoint>.Instance.SetPlayerThrowRange(this);
        }

        public void SetPickable(Pickable pickable)
        {
            this.pickable = pickable;
            rangeObj.SetActive(true);
            UpdateRadiusFind();
        }

        public void RemovePickable()
        {
            pickable = null;
            rangeObj.SetActive(false);
            SelectKeeper(null);
        }

        public void UpdateRadiusFind()
        {
            if (pickable == null) return;
            Vector3 cursorPos = GameCursor.worldPosition;
            var keepers = VectorThing.FindCircleAllCollider<PickableKeeper>(player.CenterPos, radius,
                StaticValue.Layer_SceneInteractive);
            PickableKeeper closest = null;
            float closestDis = float.MaxValue;
            foreach (var keeper in keepers)
            {
                if (!keeper.PlayerCanPut) continue;
                float dis = Vector2.Distance(cursorPos, keeper.PutPosition);
                if (dis < closestDis)
                {
                    closestDis = dis;
                    closest = keeper;
                }
            }

            SelectKeeper(closest);
        }

        private void SelectKeeper(PickableKeeper keeper)
        {
            if (CursorKeeper == keeper) return;
            if (CursorKeeper != null) CursorKeeper.Select(false);
            CursorKeeper = keeper;
            if (CursorKeeper != null) CursorKeeper.Select(true);
        }
    }
}
