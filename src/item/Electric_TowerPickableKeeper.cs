using pick;
using tower;

namespace item
{
    /// <summary>
    /// A tower place wired to a machine: the tower standing on it powers its meter (the child
    /// "Power") with the tower's level, and an empty place gives no power.
    /// </summary>
    public class Electric_TowerPickableKeeper : TowerPickableKeeper
    {
        public ElectricPower electricPower { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            electricPower = transform.Find("Power").GetComponent<ElectricPower>();
        }

        /// <summary>
        /// Only a tower gives power; the hero standing here gives none.
        /// </summary>
        protected override void OnKeep(Pickable pickable)
        {
            base.OnKeep(pickable);
            electricPower.SetLevel(pickable.go is BaseTower tower ? tower.tempParameter.level : 0);
        }

        protected override void OnRelease(Pickable pickable)
        {
            base.OnRelease(pickable);
            electricPower.SetLevel(0);
        }
    }
}
