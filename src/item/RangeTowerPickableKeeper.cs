using pick;
using tower;
using UnityEngine;

namespace item
{
    /// <summary>
    /// A tower place that widens the attack range of the tower standing on it by ExtraRange.
    /// </summary>
    public class RangeTowerPickableKeeper : TowerPickableKeeper
    {
        [SerializeField] private float extraRange = 1f;

        public float ExtraRange => extraRange;

        protected override void OnKeep(Pickable pickable)
        {
            base.OnKeep(pickable);
            if (pickable.go is BaseTower tower)
            {
                tower.damager.normalCauseDamager.AtkRange.ExtraValue += extraRange;
            }
        }

        protected override void OnRelease(Pickable pickable)
        {
            base.OnRelease(pickable);
            if (pickable.go is BaseTower tower)
            {
                tower.damager.normalCauseDamager.AtkRange.ExtraValue -= extraRange;
            }
        }
    }
}
