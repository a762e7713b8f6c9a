/*
 * Presents a BaseSoldier to detail views. Each property reads through to the soldier when asked,
 * so hp and the melee damager show its state at that moment. A null soldier makes every property
 * throw NullReferenceException.
 */
using plug;
using soldier;
using UnityEngine;

namespace data
{
    /// <summary>
    /// A soldier's detail: its picture, name, hp and attack.
    /// </summary>
    public class SoldierDetail : DetailData
    {
        public BaseSoldier Soldier { get; }

        public SoldierDetail(BaseSoldier soldier)
        {
            Soldier = soldier;
        }

        public CauseDamager causeDamager => Soldier.meleeDamager.normalCauseDamager;

        public int curHp => Soldier.soldierDamageable.CurHp;

        public int maxHp => Soldier.soldierDamageable.MaxHp;

        public override string NameKey => Soldier.data.Parameter.NameKey;

        public override Sprite icon => Soldier.data.Icon;
    }
}
