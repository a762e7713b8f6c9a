using item;
using tower;
using UnityEngine;

namespace pick
{
    /// <summary>
    /// The pickable of a tower: carried with the tower's icon, put down on tower places.
    /// </summary>
    public class TowerPickable : Pickable
    {
        private readonly BaseTower tower;

        public TowerPickable(BaseTower tower) : base(tower, tower)
        {
            this.tower = tower;
        }

        public override PickableType pickableType => PickableType.Tower;

        public override Sprite pickIcon => tower.data.Icon;

        /// <summary>
        /// The tower place it stands on, or null.
        /// </summary>
        public TowerPickableKeeper towerPickableKeeper => pickableKeeper as TowerPickableKeeper;
    }
}
