using other;
using pick;
using tower;

namespace item
{
    /// <summary>
    /// A tower place of the map 5 summon ground: besides being a tower place, it tells the
    /// Map_5_SummonGround it belongs to (its parent) which tower stands on it, so the ground
    /// summons that tower's soldiers each wave.
    /// </summary>
    public class Map_5_TowerPickableKeeper : TowerPickableKeeper
    {
        private Map_5_SummonGround summonGround;

        protected override void Awake()
        {
            base.Awake();
            summonGround = GetComponentInParent<Map_5_SummonGround>();
        }

        protected override void OnKeep(Pickable pickable)
        {
            base.OnKeep(pickable);
            if (pickable.go is BaseTower tower)
            {
                summonGround.PutDownTower(this, tower);
            }
        }

        protected override void OnRelease(Pickable pickable)
        {
            base.OnRelease(pickable);
            summonGround.PickUpTower(this);
        }
    }
}
