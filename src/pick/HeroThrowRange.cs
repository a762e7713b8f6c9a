using hero;
using item;
using UnityEngine;

namespace pick
{
    /// <summary>
    /// Where the hero's move skill would send the hero: the tower place nearest the cursor, within
    /// reach of it, that the hero may stand on. Its place is marked while the skill aims. It sits
    /// on a child of the hero, which registers it with MarkPoint.
    /// </summary>
    public class HeroThrowRange : MonoBehaviour
    {
        /// <summary>
        /// How far from the cursor a tower place is still taken.
        /// </summary>
        private const float cursorRadius = 1.5f;

        private BaseHero hero;

        private bool isPicking;

        public TowerPickableKeeper cursorKeeper { get; private set; }

        public bool CanPut => cursorKeeper != null && cursorKeeper.HeroCanPut;

        private void Awake()
        {
            hero = GetComponentInParent<BaseHero>();
        }

        public void SetPickable()
        {
            isPicking = true;
            UpdateRadiusFind();
        }

        public void RemovePickable()
        {
            isPicking = false;
            SelectKeeper(null);
        }

        public void UpdateRadiusFind()
        {
            if (!isPicking) return;
            Vector3 cursorPos = GameCursor.worldPosition;
            TowerPickableKeeper closest = null;
            float closestDis = cursorRadius;
            foreach (var keeper in TowerPickableKeeper.AllPickableKeepers)
            {
                if (!keeper.HeroCanPut || keeper == hero.pickable.pickableKeeper) continue;
                float dis = Vector2.Distance(cursorPos, keeper.PutPosition);
                if (dis <= closestDis)
                {
                    closestDis = dis;
                    closest = keeper;
                }
            }

            SelectKeeper(closest);
        }

        private void SelectKeeper(TowerPickableKeeper keeper)
        {
            if (cursorKeeper == keeper) return;
            if (cursorKeeper != null) cursorKeeper.Select(false);
            cursorKeeper = keeper;
            if (cursorKeeper != null) cursorKeeper.Select(true);
        }
    }
}
