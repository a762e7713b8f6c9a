using plug;
using tower;
using UnityEngine;

namespace data
{
    /// <summary>
    /// A tower's detail: its picture, name and attack.
    /// </summary>
    public class TowerDetail : DetailData
    {
        public BaseTower Tower { get; }

        public TowerDetail(BaseTower tower)
        {
            Tower = tower;
        }

        public CauseDamager causeDamager => Tower.damager.normalCauseDamager;

        public override string NameKey => Tower.data.Parameter.NameKey;

        public override Sprite icon => Tower.data.Icon;
    }
}
